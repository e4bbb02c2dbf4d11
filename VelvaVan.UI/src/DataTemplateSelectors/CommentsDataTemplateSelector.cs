/*
 * Picks DayCommentTemplate for CommentDayViewModelItem items and CommentTemplate for every other
 * item, null included. Either result is null if its property was never assigned.
 */
using VelvaVan.UI.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VelvaVan.UI.DataTemplateSelectors
{
    public class CommentsDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate? CommentTemplate
        {
            get;
            set;
        }

        public DataTemplate? DayCommentTemplate
        {
            get;
            set;
        }

        // Select the DataTemplate based on the object properties
        protected override DataTemplate? OnSelectTemplate(object item, BindableObject container)
            => item is CommentDayViewModelItem ? DayCommentTemplate : CommentTemplate;
    }
}
