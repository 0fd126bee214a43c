/*
 * Walks up a WPF element tree from a starting object to find the nearest ancestor of a requested
 * type. TryFindParent asks GetParentObject for one step up and recurses until a match is found or
 * no parent remains, in which case it returns null. GetParentObject tries the content parent first
 * for content elements, then the logical parent for framework elements, and otherwise the visual
 * parent.
 */
using System.Windows;
using System.Windows.Media;

namespace TorvoTro
{
    internal static class ControlTreeHelper
    {
        /// <summary>
        /// The search starts at the child's parent, so the child itself is never returned, even
        /// when it is already a T.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parentObject = GetParentObject(child);
            if (parentObject == null)
            {
                return default(T);
            }

            T parent = parentObject as T;
            if (parent != null)
            {
                return parent;
            }

            return TryFindParent<T>(parentObject);
        }

        public static DependencyObject GetParentObject(this DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            ContentElement contentElement = child as ContentElement;
            if (contentElement != null)
            {
                // Content elements return from this branch and never reach the visual-tree call,
                // which accepts only Visual or Visual3D objects.
                DependencyObject contentParent = ContentOperations.GetParent(contentElement);
                if (contentParent != null)
                {
                    return contentParent;
                }

                FrameworkContentElement frameworkContentElement = contentElement as FrameworkContentElement;
                return frameworkContentElement != null ? frameworkContentElement.Parent : null;
            }

            FrameworkElement frameworkElement = child as FrameworkElement;
            if (frameworkElement != null)
            {
                // A framework element with no logical parent falls through to its visual parent
                // below.
                DependencyObject logicalParent = frameworkElement.Parent;
                if (logicalParent != null)
                {
                    return logicalParent;
                }
            }

            return VisualTreeHelper.GetParent(child);
        }
    }
}
