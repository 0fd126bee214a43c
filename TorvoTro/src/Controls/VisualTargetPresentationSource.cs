/*
 * Hosts a WPF visual tree inside a HostVisual through a VisualTarget, serving as that tree's
 * PresentationSource. The constructor builds the target and registers the source. Setting
 * RootVisual swaps the target's root, reports the change, then lays the new root out at its
 * natural size and records DesiredSize. Dispose unregisters the source and marks it disposed.
 */
using System.Windows;
using System.Windows.Media;

namespace TorvoTro.Controls
{
    public class VisualTargetPresentationSource : PresentationSource
    {
        VisualTarget _visualTarget;
        bool _isDisposed;

        public VisualTargetPresentationSource(HostVisual hostVisual)
        {
            _visualTarget = new VisualTarget(hostVisual);
            AddSource();
        }

        public Size DesiredSize { get; private set; }

        public override Visual RootVisual
        {
            get => _visualTarget.RootVisual;
            set
            {
                var oldRoot = _visualTarget.RootVisual;

                _visualTarget.RootVisual = value;

                // Reports the root change from oldRoot to value, so that elements in both trees
                // see their presentation source change.
                RootChanged(oldRoot, value);

                // Kick off layout...
                if (value is UIElement rootElement)
                {
                    // Measuring against infinite space lets the element report its natural size,
                    // which then becomes the arrange rectangle at the origin.
                    rootElement.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    rootElement.Arrange(new Rect(rootElement.DesiredSize));
                    DesiredSize = rootElement.DesiredSize;
                }
                else
                    DesiredSize = new Size(0, 0);
            }
        }

        protected override CompositionTarget GetCompositionTargetCore() => _visualTarget;

        public override bool IsDisposed => _isDisposed;

        internal void Dispose()
        {
            RemoveSource();
            _isDisposed = true;
        }
    }
}
