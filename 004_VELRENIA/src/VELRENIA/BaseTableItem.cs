namespace VELRENIA
{
    /// <summary>
    /// Base of the list rows (routes, stops, forms, sends, accounts): a heading, a subheading and
    /// a Tag with the row's key (usually the entity Id). Derives from Java.Lang.Object so rows can
    /// be handed to Android adapters.
    /// </summary>
    public abstract class BaseTableItem : Java.Lang.Object
    {
        #region Constructors

        protected BaseTableItem()
        {
        }

        protected BaseTableItem(string heading)
        {
            Heading = heading;
        }

        #endregion

        #region Properties

        public string Heading { get; set; }

        public string SubHeading { get; set; }

        /// <summary>
        /// The row's key; callers read it back with a cast, Convert.ToInt32 or ToString().
        /// </summary>
        public object Tag { get; set; }

        #endregion
    }
}
