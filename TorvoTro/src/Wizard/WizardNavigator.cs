using System;
using System.Collections.Generic;

namespace Wizard
{
    /// <summary>
    /// Moves through the ordered steps; each move returns the step to show. A move that
    /// validates keeps the current step while the setup is invalid.
    /// </summary>
    public class WizardNavigator
    {
        private readonly Func<bool> _isValid;

        public WizardNavigator(Func<bool> isValid)
        {
            _isValid = isValid;
            Steps = new List<WizardStep>();
        }

        public List<WizardStep> Steps { get; private set; }
        public WizardStep Current { get; private set; }

        /// <summary>
        /// The next visible step; null after the last one.
        /// </summary>
        public WizardStep NavigateNext(bool validate = false)
        {
            return NavigateToNextVisibleStep(validate);
        }

        public WizardStep NavigateToNextVisibleStep(bool validate)
        {
            if (validate && !_isValid())
                return Current;
            int index = Steps.IndexOf(Current) + 1;
            while (index < Steps.Count && !Steps[index].Visible)
                index++;
            Current = index < Steps.Count ? Steps[index] : null;
            return Current;
        }

        /// <summary>
        /// The previous visible step; the current one when there is none before it.
        /// </summary>
        public WizardStep NavigateToPreviousVisibleStep()
        {
            for (int index = Steps.IndexOf(Current) - 1; index >= 0; index--)
            {
                if (Steps[index].Visible)
                    return Current = Steps[index];
            }
            return Current;
        }

        public WizardStep NavigateTo(WizardStep step, bool validate)
        {
            if (validate && !_isValid())
                return Current;
            return Current = step;
        }
    }
}
