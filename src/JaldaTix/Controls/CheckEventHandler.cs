/*
 * Declares two void delegates: one takes no arguments, and one takes a string-to-string
 * dictionary.
 */
using System.Collections.Generic;

namespace JaldaTix.Controls
{
    public delegate void CheckEventHandler();

    public delegate void InfoChangedEventHandler(Dictionary<string, string> negativeDic);
}
