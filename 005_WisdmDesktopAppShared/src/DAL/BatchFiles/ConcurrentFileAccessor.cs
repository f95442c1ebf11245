/*
 * Hands out the lines of a text file one at a time to callers on any thread, each paired with its
 * 1-based line number in the file. The file is opened lazily on the first read and skipped forward
 * to StartingLineIndex. After the last line, every call returns an end-of-file record, and any
 * exception is logged and gives null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	public class ConcurrentFileAccessor
	{
		int LineNumber = 0;
		public bool _isEndOfFile = false;
		IEnumerator<string> _linesEnumerator;

		IEnumerator<string> LinesEnumerator
		{
			get
			{
				if (_linesEnumerator == null)
				{
					IEnumerable<string> lines = File.ReadLines(FilePath);

					_linesEnumerator = lines.GetEnumerator();
					LineNumber = 0;
					bool more = true;
					// Skipped lines are counted too, so with a starting index of 1 the first line
					// returned is numbered 2.
					for (int i = 0; more && i < StartingLineIndex; i++)
					{
						more &= _linesEnumerator.MoveNext();
						LineNumber++;
					}
				}

				return _linesEnumerator;
			}
		}

		public ConcurrentFileAccessor(string filePath, int startingLineIndex = 0)
		{
			FilePath = filePath;
			StartingLineIndex = startingLineIndex;
		}

		public string FilePath { get; set; }
		int StartingLineIndex { get; set; }

		object _readLock = new object();

		public FileLineRecord GetNextLineRecord()
		{
			try
			{
				lock (_readLock)
				{
					if (IsEndOfFile)
					{
						return new FileLineRecord() { IsEndOfFile = true };
					}

					if (LinesEnumerator.MoveNext())
					{
						LineNumber++;

						return new FileLineRecord()
						{
							LineNumberInFile = LineNumber,
							LineText = LinesEnumerator.Current
						};
					}
					else
					{
						_isEndOfFile = true;
						return new FileLineRecord() { IsEndOfFile = true };
					}
				}
			}
			catch (Exception e)
			{
				Logger.WriteException(e);
			}

			return null;
		}

		public bool NotEndOfFile { get { return !IsEndOfFile; } }

		public bool IsEndOfFile
		{
			get { return _isEndOfFile; }
			private set { _isEndOfFile = value; }
		}
	}
}
