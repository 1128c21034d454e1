namespace PMSPlatFrameWork.ui
{
    public class WizardFactory
    {
        private static readonly WizardFactory Instance = new WizardFactory();

        public static WizardFactory GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// A new wizard window with the title and size given.
        /// </summary>
        public IWizard CreateWizard(string title, int width, int height)
        {
            return new Wizard(title, width, height);
        }
    }
}
