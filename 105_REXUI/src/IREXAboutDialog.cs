namespace REX.UI
{
    /// <summary>
    /// About box with plain text fields.
    /// </summary>
    public interface IREXAboutDialog : IREXSystemControls
    {
        void SetBackground(string FileName);
        void SetCopyrightYear(string Year);
        void SetProduct(string Name);
        void SetCopyright(string Copyright);
        void SetDescription(string Description);
        void SetCaption(string Caption);
    }
}
