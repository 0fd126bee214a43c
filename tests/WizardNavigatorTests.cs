/*
 * Checks WizardNavigator's step movement over three steps, the middle one hidden. Validation comes
 * from the callback passed to the constructor, which reads _valid, so a test can flip _valid to
 * make the setup invalid. The navigator starts on the first step without validating.
 */
using Wizard;
using Xunit;

namespace TorvoTro.Tests
{
    public class WizardNavigatorTests
    {
        private bool _valid = true;
        private readonly WizardNavigator _wizard;
        private readonly WizardStep _first = new WizardStep("first");
        private readonly WizardStep _hidden = new WizardStep("hidden") { Visible = false };
        private readonly WizardStep _last = new WizardStep("last");

        public WizardNavigatorTests()
        {
            _wizard = new WizardNavigator(() => _valid);
            _wizard.Steps.AddRange(new[] { _first, _hidden, _last });
            // false skips validation, so the starting position never depends on _valid.
            _wizard.NavigateTo(_first, false);
        }

        [Fact]
        public void NextAndBackSkipHiddenSteps()
        {
            Assert.Same(_last, _wizard.NavigateNext(true));
            Assert.Same(_first, _wizard.NavigateToPreviousVisibleStep());
            // Going back from the first step stays on it instead of returning null or wrapping
            // round.
            Assert.Same(_first, _wizard.NavigateToPreviousVisibleStep());
        }

        [Fact]
        public void InvalidSetupKeepsTheStepOnlyWhenValidating()
        {
            _valid = false;

            Assert.Same(_first, _wizard.NavigateToNextVisibleStep(true));
            Assert.Same(_first, _wizard.NavigateTo(_last, true));
            // Called with no argument, NavigateNext does not validate, so it moves on even though
            // the setup is invalid.
            Assert.Same(_last, _wizard.NavigateNext());
        }

        [Fact]
        public void NoStepFollowsTheLast()
        {
            _wizard.NavigateTo(_last, false);

            // Moving past the last step returns null, which callers can read as the end of the
            // wizard.
            Assert.Null(_wizard.NavigateNext(true));
        }
    }
}
