/*
 * Declares event delegate types for controls; only info-changed takes a collection, a
 * string-to-string dictionary, the reason for this import.
 */
using System.Collections.Generic;


namespace JalviNor.Views.Controls
{
    public delegate void FinishedEventHandler();
    public delegate void InfoChangedEventHandler(Dictionary<string, string> negativeDic);
    public delegate void StatusChangedEventHandler(string status);
    public delegate void LinkClickedEventHandler(object sender);

}
