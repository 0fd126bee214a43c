namespace Wizard
{
    /// <summary>
    /// One page of the wizard: its control, and whether navigation stops on it.
    /// </summary>
    public class WizardStep
    {
        public WizardStep(object control)
        {
            Control = control;
            Visible = true;
        }

        public object Control { get; private set; }
        public bool Visible { get; set; }
    }
}
