// Stand-in for the marketplace backend's key store: the keys that protect sign-in cookies are kept
// in memory only, so they, like the users, last as long as the server runs.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.DataProtection.Repositories;

namespace Server
{
    public class MemoryKeys : IXmlRepository
    {
        private readonly List<XElement> _elements = new List<XElement>();

        public IReadOnlyCollection<XElement> GetAllElements()
        {
            lock (_elements)
            {
                return _elements.ToList();
            }
        }

        public void StoreElement(XElement element, string friendlyName)
        {
            lock (_elements)
            {
                _elements.Add(element);
            }
        }
    }
}
