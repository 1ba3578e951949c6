using System;
using System.IO;
using System.Text;

namespace RadioBox
{
    static class autostart
    {
        /// <summary>
        /// Verknüpfung RadioBox.lnk in folder anlegen: Windows Shell Link (MS-SHLLINK) auf target mit
        /// Arbeitsordner workingDir (LinkInfo mit LocalBasePath, StringData in Unicode).
        /// </summary>
        public static void createVerknuepfung(string target, string folder, string workingDir)
        {
            //-----LocalBasePath + leerer CommonPathSuffix, beide mit Null-Ende-----
            byte[] pfad = Encoding.Default.GetBytes(target + "\0\0");
            if (folder.Length > 0) Directory.CreateDirectory(folder);
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(folder, "RadioBox.lnk"))))
            {
                //-----ShellLinkHeader: Größe, CLSID, Flags HasLinkInfo|HasName|HasWorkingDir|IsUnicode, SW_SHOWNORMAL-----
                w.Write(0x4C);
                w.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                w.Write(0x02 | 0x04 | 0x10 | 0x80);
                w.Write(new byte[36]);
                w.Write(1);
                w.Write(new byte[12]);
                //-----LinkInfo (Kopf 0x1C) + VolumeID (fest, ohne Namen, 0x11 Bytes)-----
                w.Write(0x2D + pfad.Length); w.Write(0x1C); w.Write(1); w.Write(0x1C); w.Write(0x2D); w.Write(0); w.Write(0x2C + pfad.Length);
                w.Write(0x11); w.Write(3); w.Write(0); w.Write(0x10); w.Write((byte)0);
                w.Write(pfad);
                //-----StringData: NAME_STRING, WORKING_DIR; dann der Endblock der ExtraData-----
                foreach (string s in new string[] { "RadioBox", workingDir })
                {
                    w.Write((short)s.Length);
                    w.Write(Encoding.Unicode.GetBytes(s));
                }
                w.Write(0);
            }
        }
    }
}
