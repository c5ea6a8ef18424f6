/*
 * Holds a broadcast id together with the server host and port, all public fields set by the
 * constructor.
 */
namespace GartaRex
{
    public class severParam
    {
        public string lvno;
        public string server;
        public int port;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="Lvno">放送ID</param>
        /// <param name="host">サーバー</param>
        /// <param name="Port">ポート</param>
        public severParam(string Lvno, string host, int Port)
        {
            server = host;
            lvno = Lvno;
            port = Port;
        }
    }
}
