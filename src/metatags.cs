/*
 * Reads title, artist, album, genre and bitrate of a BASS stream, guesses whether the tag text is
 * cp1252, cp1251 or UTF-8, and shows the result in the open player window's title. The constructor
 * creates a TAG_INFO, shares it through netradio.tagInfo and reads once. MetaSync rereads whenever
 * UpdateFromMETA reports new META tags. Each read picks an encoding with DetectCP and ConvertTo,
 * fills gaps from ICY or HTTP headers and sets the window title through Invoke.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Un4seen.Bass;
using Un4seen.Bass.AddOn.Tags;

namespace RadioBox
{
    public class metatags
    {
        public int _stream;
        public SYNCPROC _mySync;
        public TAG_INFO tagInfo;
        public Form nRadio = null;
        /// <summary>
        /// Results persist between reads. A read in which BASS_TAG_GetFromURL fails keeps the old
        /// values and only fills blanks from the headers.
        /// </summary>
        public string album = string.Empty, interpret = string.Empty, title = string.Empty, genre = string.Empty;

        public int bit = 0;
        /// <summary>
        /// Code points DetectCP accepts as umlauts; every other character from 191 to 999 counts as
        /// stray.
        /// </summary>
        public int[] umlaute = { 196, 214, 218, 220, 223, 228, 246, 250, 252 };
        /// <summary>
        /// Holds every code point from 1040 to 1103, 64 in all. DetectCP with "a2" rejects text
        /// containing any of them.
        /// </summary>
        public int[] cyrill =
        { 1040, 1041, 1042, 1043, 1044, 1045, 1046, 1047, 1048, 1049, 1050, 1051, 1052, 1053, 1054, 1055, 1056, 1057, 1058, 1059, 1060,
          1061, 1062, 1063, 1064, 1065, 1066, 1067, 1068, 1069, 1070, 1071, 1072, 1073, 1074, 1075, 1076, 1077, 1078, 1079, 1080, 1081,
          1082, 1083, 1084, 1085, 1086, 1087, 1088, 1089, 1090, 1091, 1092, 1093, 1094, 1095, 1096, 1097, 1098, 1099, 1100, 1101, 1102,
          1103 };        

        public metatags(int stream)
        {
            tagInfo = new TAG_INFO();
            netradio.tagInfo = tagInfo;
            _stream = stream;
            Tags_Reading();
        }
        public void Tags_Reading()
        {
            if (BassTags.BASS_TAG_GetFromURL(_stream, tagInfo))
            {
                string meta_utf8 = ConvertTo((tagInfo.title + tagInfo.artist), "UTF-8");
                string meta_cp1252 = ConvertTo((tagInfo.title + tagInfo.artist), "windows-1252");

                // The cp1252 reading is taken when it holds no Cyrillic and no stray character
                // from 191 to 999 outside the umlaut set. The cp1251 reading is taken next when the
                // UTF-8 reading holds no umlaut and no such stray character, that is when the
                // bytes are not UTF-8 text.
                if (DetectCP(meta_cp1252, "a2"))
                {
                    album = ConvertTo(tagInfo.album.ToString(), "windows-1252");
                    interpret = ConvertTo(tagInfo.artist.ToString(), "windows-1252");
                    title = ConvertTo(tagInfo.title.ToString(), "windows-1252");
                    genre = ConvertTo(tagInfo.genre, "windows-1252");
                }
                else if (DetectCP(meta_utf8, "a1"))
                {
                    album = ConvertTo(tagInfo.album.ToString(), "windows-1251");
                    interpret = ConvertTo(tagInfo.artist.ToString(), "windows-1251");
                    title = ConvertTo(tagInfo.title.ToString(), "windows-1251");
                    genre = ConvertTo(tagInfo.genre, "windows-1251");
                }
                else
                {
                    // Only the re-read depends on this check. The four assignments below run in
                    // every case of this branch and take the tag values unconverted.
                    if (DetectCP(meta_utf8, "u"))
                        tagInfo.UpdateFromMETA(Bass.BASS_ChannelGetTags(_stream, BASSTag.BASS_TAG_META), true, false);
                        album = tagInfo.album;
                        interpret = tagInfo.artist.ToString();
                        title = tagInfo.title.ToString();
                        genre = tagInfo.genre;
                }

                bit = tagInfo.bitrate;
            }

            // Headers are read only when album or genre is blank or the bitrate is 0. ICY tags
            // come first, and HTTP headers are used only when there are none.
            if (album.Trim().Length == 0 || genre.Trim().Length == 0 || bit == 0)
            {
                string[] meta;
                meta = Bass.BASS_ChannelGetTagsICY(_stream);
                if (meta == null)
                    meta = Bass.BASS_ChannelGetTagsHTTP(_stream);

                if (meta != null)
                {
                    foreach (string mt in meta)
                    {
                        // A field is filled only while it is still blank. Fixed offsets skip the
                        // key and its colon: "icy-name:" is 9 characters, "icy-br:" 7 and
                        // "icy-genre:" 10. "icy-br:128" gives 128, and a failed parse leaves bit
                        // at 0.
                        if (album.Trim().Length == 0)
                            if (mt.Contains("icy-name"))
                                album = mt.Substring(9);

                        if (bit == 0)
                            if (mt.Contains("icy-br"))
                                int.TryParse(mt.Substring(7), out bit);

                        if (genre.Trim().Length == 0)
                            if (mt.Contains("icy-genre"))
                                genre = mt.Substring(10);
                    }
                }
            }           

            // Removes every occurrence of "- 0:00", and the trim also drops a space left after the
            // header colon.
            album = album.Replace("- 0:00", "").Trim();
            title = title.Replace("- 0:00", "").Trim();            

            string text = string.Empty;
            try
            {
                // Takes the open player window (the hidden wizard pages may come first). Invoke moves
                // the title change onto its UI thread. Any failure leaves the window title unchanged.
                netradio radio = Application.OpenForms.OfType<netradio>().First();

                // When album and title are both empty, the window falls back to netradio.titel.
                if (album.Length + title.Length != 0)
                    text = album + " " + title;
                else
                    text = netradio.titel;

                radio.Invoke(new Action( () => radio.Text = text ));
            }
            catch { }
        }

        void MyDownload(IntPtr buffer, int length, IntPtr user)
        {
        }

        public void MetaSync(int handle, int channel, int data, IntPtr user)
        {
            // Rereads only when UpdateFromMETA returns true.
            if (tagInfo.UpdateFromMETA(Bass.BASS_ChannelGetTags(_stream, BASSTag.BASS_TAG_META), false, false))
            {
                this.Tags_Reading();
            }
        }

        // konvertieren nach
        public string ConvertTo(string quelle, string cp)
        {
            // Reinterprets text decoded with the wrong code page: "Ã¼" (195, 188) becomes bytes C3
            // BC, which as UTF-8 give "ü". Characters that cp1252 cannot encode turn into "?"
            // first.
            byte[] latinBytes = Encoding.GetEncoding(1252).GetBytes(quelle);
            return Encoding.GetEncoding(cp).GetString(latinBytes);
        }

        // prüfung welches encode it vorliegt
        private bool DetectCP(string strTitle, string code)
        {
            // Returns false at the first rejected character, so empty text passes. Byte C0 read as
            // cp1252 is "À" (192), a stray, so "a2" fails. As UTF-8 the same byte becomes U+FFFD
            // (65533), above 999, so "a1" passes and cp1251 is used.
            foreach (char c in strTitle)
            {
                if ((Enumerable.Contains(cyrill, c) && code.Equals("a2")) // cp1251 cyrillische alphabete? -> code a2
                    || (Enumerable.Contains(umlaute, c) && code.Equals("a1"))     // cp1252 deutsche umlaute? -> code a1
                    || ((c > 190 && c < 1000) && !Enumerable.Contains(umlaute, c)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
