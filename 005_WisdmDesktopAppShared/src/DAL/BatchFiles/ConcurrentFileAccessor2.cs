/*
 * Serves the lines of a text file one by one to concurrent callers, but reads the whole file into
 * memory on the first call and walks it with FileLinesEnumerator, an index-based enumerator over
 * that list. Calls are serialised by _readLock. Once the list is exhausted, every call returns an
 * end-of-file record, and an exception is logged and yields null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using VelviRa.Common;

namespace WisdmDesktopAppShared.DAL.BatchFiles
{
	internal class FileLinesEnumerator : IEnumerator<string>
	{
		private readonly List<string> _lines = new List<string>();
		private int currentIndex = -1;

		internal FileLinesEnumerator(List<string> lines, int startingLineIndex)
		{
			_lines = lines;
			// Starting one before the given index makes the first MoveNext land on it; for
			// example, index 2 makes the first line returned _lines[2].
			currentIndex = startingLineIndex - 1;
		}

		string IEnumerator<string>.Current
		{
			get
			{
				if (_lines == null)
				{
					return string.Empty;
				}

				if (currentIndex >= _lines.Count)
				{
					return string.Empty;
				}

				return _lines[currentIndex];
			}
		}

		object IEnumerator.Current
		{
			get
			{
				if (_lines == null)
				{
					return string.Empty;
				}

				if (currentIndex >= _lines.Count)
				{
					return string.Empty;
				}

				return _lines[currentIndex];
			}
		}

		public bool MoveNext()
		{
			if (_lines == null)
			{
				return false;
			}

			if (currentIndex + 1 >= _lines.Count)
			{
				return false;
			}

			currentIndex++;
			return true;
		}

		/// <summary>
		/// Rewinds to before index 0, not to the starting index.
		/// </summary>
		public void Reset()
		{
			currentIndex = -1;
		}

		public void Dispose()
		{
			// Does nothing.
		}
	}

	public class ConcurrentFileAccessor2
	{
		IEnumerator LinesEnumerator;
		/// <summary>
		/// Counts only the lines handed out, so the first line returned is numbered 1 whatever
		/// StartingLineIndex is.
		/// </summary>
		int LineNumber = 0;

		public ConcurrentFileAccessor2(string filePath, int startingLineIndex = 0)
		{
			FilePath = filePath;
			StartingLineIndex = startingLineIndex;
		}

		public string FilePath { get; set; }
		int StartingLineIndex { get; set; }

		void Initialize()
		{
			if (LinesEnumerator == null)
			{
				List<string> lines = new List<string>(File.ReadAllLines(FilePath));

				LinesEnumerator = new FileLinesEnumerator(lines, StartingLineIndex);
			}
		}

		object _readLock = new object();

		public FileLineRecord GetNextLineRecord()
		{
			try
			{
				lock (_readLock)
				{
                    // This runs under the lock, so only one caller ever loads the file.
                    Initialize();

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
							LineText = (string)LinesEnumerator.Current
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

		public bool _isEndOfFile = false;
		public bool IsEndOfFile
		{
			get { return _isEndOfFile; }
			private set { _isEndOfFile = value; }
		}
	}
}
