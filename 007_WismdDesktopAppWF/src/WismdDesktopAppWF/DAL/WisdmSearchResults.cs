/*
 * Carries a search outcome as a success flag, an error message and the matching records, with
 * match counts derived from the list.
 */
using System.Collections.Generic;

namespace WismdDesktopAppWF.DAL
{
	class WisdmSearchResults
	{
		internal bool WasSuccess { get; set; }

		internal string ErrorMessage { get; set; }

		internal bool HasMatches { get { return NumberMatchesFound > 0; } }

		/// <summary>
		/// A null list counts as zero, so HasMatches is false after MatchingRecords is set to null.
		/// </summary>
		internal int NumberMatchesFound { get { return MatchingRecords == null ? 0 : MatchingRecords.Count; } }

		internal List<SltdDetailsRecord> MatchingRecords
		{
			get
			{
				return _matchingRecords;
			}
			set
			{
				_matchingRecords = value;
			}
		}
		private List<SltdDetailsRecord> _matchingRecords = new List<SltdDetailsRecord>();
	}

}
