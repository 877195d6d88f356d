/*
 * Keeps the program's settings in static fields with their defaults: whether playback starts at
 * once, the window title and bounds, the picture size, the image folder and the parts of the
 * definition file's path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    // The program's settings, read and written by Form2.
    public static class Class1
    {
        /// <summary>
        /// When true, Form2 opens straight into playback without a menu click.
        /// </summary>
        public static Boolean pblnDioramaExec = false;
        public static string pstrDioName = "ジオラマ";
        public static int pintLeft = 0;
        public static int pintTop = 0;
        public static int pintWidth = 1030;
        public static int pintHeight = 480;
        public static int pintImgWidth = 1000;
        public static int pintImgHeight = 400;
        public static string pstrImgDir = Application.StartupPath;
        // The definition file is pstrFileDir + pstrFileName + pstrFileKey + pstrFileExp.
        public static string pstrFileDir = Application.StartupPath + Path.DirectorySeparatorChar;
        public static string pstrFileName = "DioDef";
        public static string pstrFileKey = "";
        public static string pstrFileExp = ".xml";
    }
}
