/*
 * Declares the internal class ExXElement, whose only member is an empty constructor.
 */
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using GartaRex.WebSocket;

namespace GartaRex
{
    class ExXElement
    {
        public ExXElement()
        {
        }
    }
}
