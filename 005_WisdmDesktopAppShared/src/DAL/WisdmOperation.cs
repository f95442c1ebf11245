/*
 * Describes one recorded operation: its kind, a list of name and value parameters, and the id of
 * the resulting item. WisdmOperationsArchive buffers these and writes them to XML audit files.
 */
using System.Collections.Generic;

namespace WisdmDesktopAppShared.DAL
{
    public class WisdmOperation
    {
        public enum eWisdmOperation
        {
            None,
            CreateOrUpdate,
            Delete,
            ChangeRetentionDate,
        }
        public eWisdmOperation Operation { get; set; }

        /// <summary>
        /// Starts as an empty list, so parameters can be added without creating one first.
        /// </summary>
        private List<WisdmOperationParameter> _parameters = new List<WisdmOperationParameter>();
        public List<WisdmOperationParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public string ResultDocItemId { get; set; }
    }

    public class WisdmOperationParameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
