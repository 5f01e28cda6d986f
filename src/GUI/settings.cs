using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBBETEC.GUI {
    /// <summary>
    /// User settings that Program saves in isolated storage.
    /// </summary>
    [DataContract]
    public class settings {
        private Dictionary<string, List<string>> _ConnectionHistory = new Dictionary<string, List<string>>();
        /// <summary>
        /// Gets or sets the connection strings used, keyed by the provider factory's ToString().
        /// </summary>
        /// <value>The connection history.</value>
        [DataMember]
        public Dictionary<string, List<string>> ConnectionHistory {
            get {
                return _ConnectionHistory;
            }
            set {
                _ConnectionHistory = value;
            }
        }
    }
}
