/*
 * Holds a customer's ID and name; ToString shows the name, or an empty string when no name is set.
 */
namespace BusinessObjects
{
    public class Customer : ICustomer
    {
        public override string ToString()
        {
            return this.Name != null ? this.Name.ToString() : string.Empty;
        }

        private IName _Name = null;
        public IName Name
        {
            get { return _Name; }
            set { _Name = value; }
        }


        public long ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Starts at -1 until a caller sets ID.
        /// </summary>
        private long _ID = -1;

    }
}
