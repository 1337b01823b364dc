using System;
using System.Collections.Generic;

namespace NorraTor.Entity
{
    /// <summary>
    /// The click route that led to a tracked event.
    /// </summary>
    public class ClickLevel
    {
        public string Rkey { get; set; }
        public List<LevelClick> LevelClickList { get; set; }
    }
}
