using System.Linq;
using Belderen.Twain.TwainLib;

namespace Belderen.Twain.TwainLib
{
    /// <summary>
    /// Holds an individual event from the queue or a user initiated message, encapsulating
    /// the response.
    /// </summary>
    public class TwainCommandClass
    {
        /// <summary>
        /// Defaults describe no command with a successful result until the fields are assigned.
        /// </summary>
        public TwainCommand cmd = TwainCommand.Null;
        public TwRC        rc  = TwRC.Success;

        
        public TwainCommandClass(){}
    }
}
