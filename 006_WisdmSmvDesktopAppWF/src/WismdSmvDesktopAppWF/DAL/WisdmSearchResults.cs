using System.Collections.Generic;
using WisdmSmvDesktopAppWF.DAL;

namespace WismdSmvDesktopAppWF.DAL
{
    /// <summary>
    /// This class is an in-memory-only entity with no database
    /// entity it corresponds to.  It's used to communicate the
    /// results of a WiSDM data source search between methods.
    /// </summary>
    internal class WisdmSearchResults
    {
        internal bool WasSuccess { get; set; }
        internal string ErrorMessage { get; set; }
        /// <summary>
        /// False for both a null and an empty list.
        /// </summary>
        internal bool HasMatches { get { return NumberMatchesFound > 0; } }
        /// <summary>
        /// The setter accepts null, so a null list counts as zero matches.
        /// </summary>
        internal int NumberMatchesFound { get { return MatchingRecords == null ? 0 : MatchingRecords.Count; } }

        /// <summary>
        /// Although this could have been an array, I chose to make
        /// it a List so that perhaps we could add to it after it's created.
        /// </summary>
        internal List<SmvDetailsRecord> MatchingRecords
        {
            get { return _matchingRecords; }
            set { _matchingRecords = value; }
        }
        /// <summary>
        /// Starts empty, so a fresh result reports no matches.
        /// </summary>
        private List<SmvDetailsRecord> _matchingRecords = new List<SmvDetailsRecord>();
    }
}
