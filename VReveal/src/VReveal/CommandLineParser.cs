/*
 * Turns the program's argument array into flags and values. One pass starts at index 1, so the
 * first entry is never read, and it tests each argument against the switches in a fixed order
 * where the first match wins. Anything unmatched is added to the video list in the order given.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VReveal
{
    public class CommandLineParser
    {
        public bool launch = false;
        public bool gpuOverride = false;
        public int gpuDeviceId = 0;
        public bool autoPlay = false;
        public string autoPlayDevice = "";
        public bool restarted = false;
        public IntPtr restartedHWnd = IntPtr.Zero;

        public string projectName = "";

        // Returns a copy of the videos files identified in the command line
        public string[] Videos => _videos.ToArray();
        private List<string> _videos = new List<string>();

        public CommandLineParser(string[] cmdLineArgs)
        {
            // Once "/autoplay" has been seen, the autoPlay branch catches every later argument
            // except "/launch" and "/autoplay". Each of those arguments overwrites autoPlayDevice,
            // so the last one wins, and none of them can become a GPU, project or video.
            for (int c = 1; c < cmdLineArgs.Length; c++)
            {
                if (cmdLineArgs[c] == "/launch")
                {
                    launch = true;

                } else if (cmdLineArgs[c] == "/autoplay")
                {
                    autoPlay = true;
             
                } else if (autoPlay)
                {
                    autoPlayDevice = cmdLineArgs[c];
                    
                } else if (cmdLineArgs[c].Length > 3 && cmdLineArgs[c].Substring(0, 4) == "/gpu")
                {
                    // Reads only the single character after "/gpu", so "/gpu12" gives device 1; a
                    // bare "/gpu" is ignored and a non-digit throws.
                    if (cmdLineArgs[c].Length > 4)
                    {
                        gpuOverride = true;
                        gpuDeviceId = int.Parse(cmdLineArgs[c].Substring(4, 1));
                    }

                } else if (Path.GetExtension( cmdLineArgs[c] ) == ".iproj")
                {
                    projectName = cmdLineArgs[c];

                } else if (cmdLineArgs[c].Contains("/restart:"))
                {
                    restarted = true;
                    // The value is the text after the last colon, so "/restart:1234" stores 1234
                    // in restartedHWnd. Convert.ToInt32 throws on empty or non-numeric text.
                    int index = cmdLineArgs[c].LastIndexOf(':');
                    if (index > -1)
                    {
                        var str = cmdLineArgs[c].Substring(index + 1, cmdLineArgs[c].Length - index - 1);
                        restartedHWnd = (IntPtr)Convert.ToInt32(str);
                    }
                }
                else
                    _videos.Add(cmdLineArgs[c]);
            }
        }
    }
}
