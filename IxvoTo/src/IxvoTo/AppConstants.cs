/*
 * Holds a shared, settable Bot reference and the application version string.
 */
using BotCore;

namespace IxvoTo
{
    public static class AppConstants
    {
        public static Bot currentBot { get; set; }
        public static string version = "6.8";
        
        
    }
   
    
}
