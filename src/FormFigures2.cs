namespace OnlineRpg
{
    /// <summary>
    /// 2 x 2 マスのコマを並べるウィンドウ
    /// </summary>
    public class FormFigures2 : FormFigures1
    {
        public FormFigures2() : base(2)
        {
        }
    }
}
