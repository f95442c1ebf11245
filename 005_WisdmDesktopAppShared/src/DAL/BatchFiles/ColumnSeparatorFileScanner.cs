/*
 * Guesses whether a delimited text file separates its columns with commas or semicolons by letting
 * each of its first lines vote. ScanFileForColumnSeparator reads up to 40 lines lazily and passes
 * them to ScanLinesForColumnSeparator, which tallies the per-line guesses and falls back to the
 * configured default separator when no line votes.
 */
using System.Collections.Generic;
using System.IO;
using VelviRa.Common;
using WisdmDesktopAppShared.Utilites;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public static class ColumnSeparatorFileScanner
	{
		private const char comma = ',';
		private const char semicolon = ';';
		private const char defaultChar = '\0';

		public static char ScanFileForColumnSeparator(string filePath)
		{
			IEnumerable<string> lines = File.ReadLines(filePath);
			// The counter starts at 1 and is checked after each add, so exactly 40 lines are kept
			// when the file has that many.
			int intLimitLinesScanned = 1;

			var pageOfRawLines = new List<string>();
			foreach (string lineIn in lines)
			{
				pageOfRawLines.Add(lineIn);

				intLimitLinesScanned++;
				if (intLimitLinesScanned > 40)
				{
					break;
				}
			}

			return ScanLinesForColumnSeparator(pageOfRawLines);
		}

		public static char ScanLinesForColumnSeparator(List<string> pageOfRawLines)
		{
			char retval = defaultChar;

			char guess = defaultChar;

			int iCommaGuess = 0, iSemicolonGuess = 0, iNeitherGuess = 0;
			foreach (string lineIn in pageOfRawLines)
			{
				guess = GuessColumnSeparatorInLine(lineIn);

				if (guess == comma)
				{
					iCommaGuess++;
				}
				else if (guess == semicolon)
				{
					iSemicolonGuess++;
				}
				else
				{
					iNeitherGuess++;
				}
			}

			// Commas must win outright. A tie with at least one semicolon vote picks the
			// semicolon; for example, 3 comma lines and 3 semicolon lines give ';'.
			if (iCommaGuess > iSemicolonGuess)
			{
				retval = comma;
			}
			else if (iSemicolonGuess > 0)
			{
				retval = semicolon;
			}
			else
			{
				retval = BatchFileUtility.GetConfigurationDefaultSeparationChar();
			}

			return retval;
		}

		private static char GuessColumnSeparatorInLine(string line)
		{
			int iCommaGuess = GetNumberOfOccurances(comma, line);
			int iSemicolonGuess = GetNumberOfOccurances(semicolon, line);
			if (iCommaGuess > iSemicolonGuess)
			{
				return comma;
			}
			if (iSemicolonGuess > 0)
			{
				return semicolon;
			}
			return defaultChar;
		}

		private static int GetNumberOfOccurances(char cSearch, string sTarget)
		{
			if (StringExtensions.IsNullOrEmpty(sTarget))
			{
				return 0;
			}

			int retval = 0;

			foreach (char cCompare in sTarget)
			{
				if (cCompare == cSearch)
				{
					retval++;
				}
			}
			return retval;
		}
	}
}
