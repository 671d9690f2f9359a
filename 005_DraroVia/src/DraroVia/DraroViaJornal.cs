using System;
using FilteringCLI;

namespace DraroVia
{
    public class DraroViaJornal : ICloneable
    {        
        /// <summary>
        /// The time is stored in UTC. The URL must not be null and must be absolute, or reading
        /// Host throws. Any message type other than Http or Https is recorded as Other.
        /// </summary>
        public DraroViaJornal(Uri url, CitadelCore.Net.Proxy.MessageType messageType)
        {            
            this.Datetime = DateTime.UtcNow;
            if (messageType == CitadelCore.Net.Proxy.MessageType.Http)
            {
                Scheme = SchemeUrl.HTTP;
            }
            else if (messageType == CitadelCore.Net.Proxy.MessageType.Https)
            {
                Scheme = SchemeUrl.HTTPS;
            }
            else
            {
                Scheme = SchemeUrl.Other;
            }

            this.Domain = url.Host;
            this.Page = url.AbsolutePath;
            // Query keeps its leading "?", and is empty when the URL has no query.
            this.Params = url.Query;            
        }        
        
        public string Username {get; set;}
        public string Domain { get; set; }
        public string Page { get; set; }
        public string Params { get; set; }        
        public string Process { get; set; }
        public bool AllowAct { get; set; }
        public int Traffic { get; set; }
        public DateTime Datetime { get; set; }
        public bool Search { get; set; }
        public int nCategories { get; set; }
        public SchemeUrl Scheme { get; set; }        
        public int[] categories { get; set; }        
        /// <summary>
        /// This is a shallow copy, so the clone shares the same categories array with the original.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
