/*
 * Static, append-only text log: Init opens one file per day under LocalApplicationData, and I, E
 * and W each write a timestamped line tagged Info, Err or Warn, flushing after every line. Every
 * public method returns at once unless the private log flag is true. With it on, Init must run
 * before I, E, W or Close, since they all use the writer it opens.
 */
using System;

using System.IO;


namespace Tools {
    public class Log {

        private static bool log = false;
        public static String LocalApplicationData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\DraneNia\\vReveal";
        private static StreamWriter writer = null;

        public static void Init() {
            if (!log) return;

            // Year, month and day are written without zero padding, so a single-digit month or day
            // stays one digit in the file name.
            String filename =
                LocalApplicationData
                + "\\FbLog." + DateTime.Now.Year
                 + "-" + DateTime.Now.Month
                 + "-" + DateTime.Now.Day
                 + ".txt";
                 
            // Calling Init again first closes the previous writer and ignores any error from
            // closing it.
            try{
                if(writer != null) { 
                    Close();
                }
            } catch(Exception){}
            writer = null;
            
            // An existing file for the day is appended to, so several sessions share one file,
            // each starting with a dashed separator line.
            if (File.Exists(filename)) {
                writer = File.AppendText(filename);
            }
            else {
                writer = File.CreateText(filename);
            }
            writer.WriteLine(GetTime() + " -------------------------");
        }

        public static void Close() {
            if (!log) return;

            writer.Flush();
            writer.Close();
        }

        public static void I(String info) {
            if (!log) return;

            String msg = GetTime() + ":\tInfo:\t" + info;
            writer.WriteLine(msg);
            writer.Flush();
        }

        public static void E(String error) {
            if (!log) return;

            String msg = GetTime() + ":\tErr :\t" + error;
            writer.WriteLine(msg);
            writer.Flush();
        }

        public static void W(String warning) {
            if (!log) return;

            String msg = GetTime() + ":\tWarn:\t" + warning;
            writer.WriteLine(msg);
            writer.Flush();
        }

        private static String GetTime() {
            // Uses the 24-hour clock with an unpadded hour, so five past nine in the morning
            // prints as 9:05:00.
            String date = DateTime.Now.ToString("H:mm:ss");
            return date;
        }
    }
}
