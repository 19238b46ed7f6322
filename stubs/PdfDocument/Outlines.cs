// Stand-in: the outline (bookmark) tree and its destinations, as part 001 uses them.
using System.Collections.ObjectModel;

namespace GrapeCity.Documents.Pdf
{
    /// <summary>
    /// Where an outline node leads.
    /// </summary>
    public interface IDestination
    {
        /// <summary>The 0-based index of the target page.</summary>
        int PageIndex { get; }
    }

    /// <summary>
    /// A destination at a height on a page.
    /// </summary>
    public class DestinationXYZ : IDestination
    {
        /// <summary>
        /// Leads to <paramref name="page"/>, scrolled to <paramref name="top"/>.
        /// </summary>
        public DestinationXYZ(Page page, float? top)
        {
            Page = page;
            Top = top;
        }

        /// <summary>The target page.</summary>
        public Page Page { get; }

        /// <summary>The height, in points from the top of the page; null keeps the current one.</summary>
        public float? Top { get; }

        /// <inheritdoc/>
        public int PageIndex
        {
            get { return Page.Index; }
        }
    }

    /// <summary>
    /// A destination showing a whole page.
    /// </summary>
    public class DestinationFit : IDestination
    {
        /// <summary>
        /// Leads to the page with the 0-based index <paramref name="pageIndex"/>.
        /// </summary>
        public DestinationFit(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        /// <inheritdoc/>
        public int PageIndex { get; }
    }

    /// <summary>
    /// A node of the outline tree.
    /// </summary>
    public class OutlineNode
    {
        private readonly OutlineNodeCollection _children = new OutlineNodeCollection();

        /// <summary>
        /// A node with the given title, no destination and no children.
        /// </summary>
        public OutlineNode(string title)
        {
            Title = title;
        }

        /// <summary>The title shown for the node.</summary>
        public string Title { get; set; }

        /// <summary>Where the node leads, or null.</summary>
        public IDestination Dest { get; set; }

        /// <summary>The child nodes.</summary>
        public OutlineNodeCollection Children
        {
            get { return _children; }
        }
    }

    /// <summary>
    /// A list of outline nodes.
    /// </summary>
    public class OutlineNodeCollection : Collection<OutlineNode>
    {
    }
}
