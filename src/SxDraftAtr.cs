/*
 * Bundles one instance of each of the nine drafting attribute classes into a single object. Each
 * instance starts with the defaults set by its own constructor.
 */
namespace sxnet
{
    public class SxDraftAtr
    {
        public SxDraftAtrGeneral general;
        public SxDraftAtrWord word;
        public SxDraftAtrNotation notation;
        public SxDraftAtrSmark smark;
        public SxDraftAtrBalloon balloon;
        public SxDraftAtrWeld weld;
        public SxDraftAtrGeoTol geotol;
        public SxDraftAtrDimForm dimform;
        public SxDraftAtrAppDim appdim;

        /// <summary>
        /// This constructor is public while the member classes' constructors are internal, so
        /// outside code gets default attribute sets by creating an SxDraftAtr.
        /// </summary>
        public  SxDraftAtr() {
            general = new SxDraftAtrGeneral();
            word = new SxDraftAtrWord();
            notation = new SxDraftAtrNotation();
            smark = new SxDraftAtrSmark();
            balloon = new SxDraftAtrBalloon();
            weld = new SxDraftAtrWeld();
            geotol = new SxDraftAtrGeoTol();
            dimform = new SxDraftAtrDimForm();
            appdim = new SxDraftAtrAppDim();
        }
    }
}
