/*
 * Holds a named set of HTTP login details for a device: an id, user name, password, display name
 * and the port to connect on. It only stores values and does no checks of its own.
 */
using Microsoft.VisualBasic;

namespace dalvaLin.PrintersMonitor.Business.Commons.Comunication
{
    public class HttpCredential
    {
        private int _id;
        private string _userName;
        private string _password;
        private string _name;
        private int _port;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Defaults use empty strings rather than null, an id of zero, and port 80, the standard
        /// HTTP port, so a new credential can be read without null checks.
        /// </summary>
        public HttpCredential()
        {
            _id = 0;
            _userName = string.Empty;
            _password = string.Empty;
            _name = string.Empty;
            _port = 80;
        }
    }
}
