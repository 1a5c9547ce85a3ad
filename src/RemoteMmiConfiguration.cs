/*
 * IRemoteMmiConfiguration record of a type, name, three int-keyed string maps and output strings.
 */
using System;
using System.Collections.Generic;

namespace GalveVel
{
    public class RemoteMmiConfiguration : IRemoteMmiConfiguration
    {
        public int Type { get; set; }

        /// <summary>
        /// Name and RemoteMmiOutputs can be replaced only inside this assembly; the dictionaries
        /// are publicly settable.
        /// </summary>
        public string Name { get; internal set; }

        public Dictionary<int, string> RemoteMmiPriority { get; set; }

        public Dictionary<int, string> RemoteMmiSequence { get; set; }

        public Dictionary<int, string> RemoteMmiInputs { get; set; }

        public List<string> RemoteMmiOutputs { get; internal set; }
    }
}
