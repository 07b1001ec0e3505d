/*
 * Holds the shared RevitHelper each visitor reads its document and helpers from.
 */
namespace AXMImporterWrapper.WSMVisitor
{
    public class WSMVisitorBase
    {
        protected RevitHelper RevitHelper;
        public WSMVisitorBase(RevitHelper revitHelper)
        {
            this.RevitHelper = revitHelper;
        }
    }
}
