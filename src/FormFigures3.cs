namespace OnlineRpg
{
    /// <summary>
    /// 3 x 3 マスのコマを並べるウィンドウ
    /// </summary>
    public class FormFigures3 : FormFigures1
    {
        public FormFigures3() : base(3)
        {
        }
    }
}
