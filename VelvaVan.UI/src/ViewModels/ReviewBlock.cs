/*
 * One section of a review screen: an optional title, its property rows, and a dimmed flag.
 */
using System.Collections.Generic;


namespace VelvaVan.UI.ViewModels
{
    public class ReviewBlock
    {
        public string Title { get; set; }

        public List<ReviewPropertyBlock> Properties { get; set; }

        public bool IsTitleVisible => !string.IsNullOrEmpty(Title);

        public bool IsDimmed { get; set; }
    }
}
