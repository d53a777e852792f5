// Stand-in for NUnit 2.0's Assertion class, which no served NUnit holds.
// Only the members src/Test calls; each hands on to the served NUnit's Assert.
namespace NUnit.Framework
{
    public class Assertion
    {
        public static void Assert(bool condition)
        {
            NUnit.Framework.Assert.IsTrue(condition);
        }

        public static void Assert(string message, bool condition)
        {
            NUnit.Framework.Assert.IsTrue(condition, message);
        }
    }
}
