using System.Collections;
using System.Collections.Generic;

namespace DotNetCodeGenerator.Helpers
{
    /// <summary>
    /// The most recently used files, oldest first and most recent last, at most the size given.
    /// </summary>
    internal sealed class RecentFilesCollection : IEnumerable
    {
        private List<string> _files = new List<string>();
        private int _size;

        public RecentFilesCollection(int size)
        {
            _size = size;
        }

        public int Count
        {
            get { return _files.Count; }
        }

        public string this[int index]
        {
            get { return _files[index]; }
        }

        /// <summary>
        /// Moves a file already listed to the end; drops the oldest beyond the size.
        /// </summary>
        public void Add(string fileName)
        {
            _files.Remove(fileName);
            _files.Add(fileName);
            if (_files.Count > _size)
            {
                _files.RemoveAt(0);
            }
        }

        public void Remove(string fileName)
        {
            _files.Remove(fileName);
        }

        public IEnumerator GetEnumerator()
        {
            return _files.GetEnumerator();
        }
    }
}
