// Stand-in for the BASS audio library and its .NET wrapper Bass.Net (Un4seen.*), with the members RadioBox calls.
// No sound is made and no plugin is loaded: device 1 is the default device, channels are a table of handles,
// URL streams are read over HTTP on a background thread (ICY metadata stripped, audio to the DOWNLOADPROC and
// to the encoders, last metadata block as the META tag with META syncs), tags come from the ICY headers and
// META, and EncoderLAME feeds a channel's MP3 bytes to Debian's lame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Un4seen.Bass.AddOn.Enc;

namespace Un4seen.Bass
{
    public delegate void DOWNLOADPROC(IntPtr buffer, int length, IntPtr user);
    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);
    public delegate bool RECORDPROC(int handle, IntPtr buffer, int length, IntPtr user);
    [Flags] public enum BASSFlag { BASS_DEFAULT = 0, BASS_SAMPLE_LOOP = 4, BASS_STREAM_AUTOFREE = 0x40000 }
    public enum BASSInit { BASS_DEVICE_DEFAULT = 0 }
    public enum BASSActive { BASS_ACTIVE_STOPPED, BASS_ACTIVE_PLAYING, BASS_ACTIVE_STALLED, BASS_ACTIVE_PAUSED }
    public enum BASSAttribute { BASS_ATTRIB_FREQ = 1, BASS_ATTRIB_VOL, BASS_ATTRIB_PAN }
    public enum BASSTag { BASS_TAG_UNKNOWN = -1, BASS_TAG_ID3, BASS_TAG_ID3V2, BASS_TAG_OGG, BASS_TAG_HTTP, BASS_TAG_ICY, BASS_TAG_META }
    public enum BASSSync { BASS_SYNC_META = 4 }
    public enum BASSConfig { BASS_CONFIG_NET_TIMEOUT = 11, BASS_CONFIG_NET_AGENT = 16, BASS_CONFIG_NET_PLAYLIST = 21, BASS_CONFIG_DEV_DEFAULT = 36, BASS_CONFIG_AC3_DYNRNG = 0x10001, BASS_CONFIG_MP4_VIDEO = 0x10700, BASS_CONFIG_AAC_MP4 = 0x10701 }
    public enum BASSError { BASS_OK = 0, BASS_ERROR_FILEOPEN = 2, BASS_ERROR_HANDLE = 5, BASS_ERROR_DEVICE = 23, BASS_ERROR_TIMEOUT = 40, BASS_ERROR_UNKNOWN = -1 }

    public class BASS_DEVICEINFO
    {
        public string name = string.Empty, driver = string.Empty;
        public bool IsDefault { get; internal set; }
        public override string ToString() => name;
    }

    class Channel
    {
        public volatile bool playing, ended, freed;
        public Dictionary<BASSAttribute, float> attribs = new Dictionary<BASSAttribute, float> { { BASSAttribute.BASS_ATTRIB_VOL, 1f } };
        public string[] http, icy;
        public byte[] meta;
        public List<IntPtr> metaPtrs = new List<IntPtr>();
        public List<(int id, SYNCPROC proc, IntPtr user)> syncs = new List<(int, SYNCPROC, IntPtr)>();
        public List<Stream> encoders = new List<Stream>();
        public TcpClient client;
        public NetworkStream net;
        public int metaint;
        public DOWNLOADPROC proc;
        public IntPtr user;

        public void End()
        {
            ended = true;
            lock (this) { foreach (Stream s in encoders) try { s.Close(); } catch (IOException) { } encoders.Clear(); }
        }
    }

    public static class Bass
    {
        internal static readonly Encoding Ansi = Encoding.GetEncoding(1252);
        static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
        static readonly Dictionary<BASSConfig, int> config = new Dictionary<BASSConfig, int>();
        static IntPtr agent;
        static int lastHandle;
        [ThreadStatic] static BASSError error;

        /// <summary>
        /// Only checks that device lies in -1..1 and neither opens output nor remembers the call;
        /// real BASS_Init fails with BASS_ERROR_ALREADY on a device already initialized, so
        /// repeated calls here always succeed.
        /// </summary>
        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            error = device < -1 || device > 1 ? BASSError.BASS_ERROR_DEVICE : BASSError.BASS_OK;
            return error == BASSError.BASS_OK;
        }
        /// <summary>
        /// Only frees the streams; real BASS_Free also releases the output device.
        /// </summary>
        public static bool BASS_Free()
        {
            int[] all; lock (channels) all = channels.Keys.ToArray();
            foreach (int h in all) BASS_StreamFree(h);
            return true;
        }
        public static bool BASS_Stop()
        {
            lock (channels) foreach (Channel c in channels.Values) c.playing = false;
            return true;
        }
        public static BASSError BASS_ErrorGetCode() => error;
        public static bool BASS_SetConfig(BASSConfig option, int newvalue) { lock (config) config[option] = newvalue; return true; }
        public static bool BASS_SetConfig(BASSConfig option, bool newvalue) => BASS_SetConfig(option, newvalue ? 1 : 0);
        // The agent is the caller's unmanaged ANSI string (Marshal.StringToHGlobalAnsi), read at each request.
        public static bool BASS_SetConfigPtr(BASSConfig option, IntPtr newvalue) { if (option == BASSConfig.BASS_CONFIG_NET_AGENT) agent = newvalue; return true; }
        static int Config(BASSConfig option, int def) { lock (config) return config.TryGetValue(option, out int v) ? v : def; }
        /// <summary>
        /// Only checks that the file exists and returns a fresh handle; nothing is loaded, so no
        /// formats are added, unlike real BASS_PluginLoad.
        /// </summary>
        public static int BASS_PluginLoad(string file) => File.Exists(LocalPath(file)) ? Interlocked.Increment(ref lastHandle) : Fail(BASSError.BASS_ERROR_FILEOPEN);
        /// <summary>
        /// Returns true for any handle, where real BASS reports BASS_ERROR_HANDLE for an unknown
        /// one.
        /// </summary>
        public static bool BASS_PluginFree(int handle) => true;
        /// <summary>
        /// Only device 0 (no sound) and device 1 (default) exist, so the soundcard page always
        /// lists the single entry "Default", preselected.
        /// </summary>
        public static bool BASS_GetDeviceInfo(int device, BASS_DEVICEINFO info)
        {
            if (device < 0 || device > 1) { error = BASSError.BASS_ERROR_DEVICE; return false; }
            info.name = device == 0 ? "No sound" : "Default";
            info.driver = device == 0 ? string.Empty : "default";
            info.IsDefault = device == 1;
            return true;
        }

        static string LocalPath(string path) => path.Replace('\\', Path.DirectorySeparatorChar);
        static int Fail(BASSError e) { error = e; return 0; }
        static int Add(Channel c)
        {
            int h = Interlocked.Increment(ref lastHandle);
            lock (channels) channels[h] = c;
            error = BASSError.BASS_OK;
            return h;
        }
        static Channel Get(int handle)
        {
            Channel c;
            lock (channels) channels.TryGetValue(handle, out c);
            error = c == null ? BASSError.BASS_ERROR_HANDLE : BASSError.BASS_OK;
            return c;
        }

        /// <summary>
        /// Only the file's existence is checked and offset, length and flags are ignored, so any
        /// existing file gives a handle; real BASS fails on a format it cannot decode.
        /// </summary>
        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags) =>
            File.Exists(LocalPath(file)) ? Add(new Channel()) : Fail(BASSError.BASS_ERROR_FILEOPEN);

        public static int BASS_StreamCreateURL(string url, int offset, BASSFlag flags, DOWNLOADPROC proc, IntPtr user)
        {
            Channel c = new Channel { proc = proc, user = user };
            try { Open(c, url, 5); }
            catch (Exception e)
            {
                c.client?.Close();
                return Fail(e is TimeoutException ? BASSError.BASS_ERROR_TIMEOUT : BASSError.BASS_ERROR_FILEOPEN);
            }
            int h = Add(c);
            new Thread(() => Read(c, h)) { IsBackground = true }.Start();
            return h;
        }

        static void Open(Channel c, string url, int hops)
        {
            Uri u = new Uri(url);
            int timeout = Config(BASSConfig.BASS_CONFIG_NET_TIMEOUT, 5000);
            c.client?.Close();
            c.client = new TcpClient();
            if (!c.client.ConnectAsync(u.Host, u.Port).Wait(timeout)) throw new TimeoutException();
            c.net = c.client.GetStream();
            c.net.ReadTimeout = timeout;
            string ua = agent == IntPtr.Zero ? "BASS/2.4" : Marshal.PtrToStringAnsi(agent);
            byte[] req = Ansi.GetBytes("GET " + u.PathAndQuery + " HTTP/1.0\r\nHost: " + u.Authority + "\r\nUser-Agent: " + ua + "\r\nIcy-MetaData: 1\r\nAccept: */*\r\n\r\n");
            c.net.Write(req, 0, req.Length);
            List<string> head = new List<string>();
            for (string line; (line = ReadLine(c.net)).Length > 0;) head.Add(line);
            string[] status = (head.FirstOrDefault() ?? string.Empty).Split(' ');
            int code = status.Length > 1 && int.TryParse(status[1], out int n) ? n : 0;
            string location = Header(head, "location"), type = Header(head, "content-type") ?? string.Empty;
            if (code / 100 == 3 && location != null && hops > 0) { Open(c, new Uri(u, location).ToString(), hops - 1); return; }
            if (code / 100 != 2) throw new IOException(head.FirstOrDefault());
            string path = u.AbsolutePath.ToLower();
            if (Config(BASSConfig.BASS_CONFIG_NET_PLAYLIST, 0) != 0 && hops > 0
                && (type.Contains("mpegurl") || type.Contains("pls") || path.EndsWith(".m3u") || path.EndsWith(".pls")))
            {
                string next = new StreamReader(c.net, Ansi).ReadToEnd().Split('\n').Select(l => l.Trim())
                    .Where(l => !l.StartsWith("#") && l.Contains("http")).Select(l => l.Substring(l.IndexOf("http"))).FirstOrDefault();
                if (next == null) throw new IOException("empty playlist");
                Open(c, next, hops - 1);
                return;
            }
            if (status[0].StartsWith("ICY")) c.icy = head.ToArray(); else c.http = head.ToArray();
            int.TryParse(Header(head, "icy-metaint"), out c.metaint);
            c.net.ReadTimeout = Timeout.Infinite;
        }

        static string ReadLine(Stream s)
        {
            List<byte> line = new List<byte>();
            for (int b; (b = s.ReadByte()) >= 0 && b != '\n';) if (b != '\r') line.Add((byte)b);
            return Ansi.GetString(line.ToArray());
        }

        internal static string Header(IEnumerable<string> head, string name) =>
            head.Where(l => l.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(name.Length + 1).Trim()).FirstOrDefault();

        // Reader thread: audio bytes to the DOWNLOADPROC and the encoders, metadata blocks to Meta.
        static void Read(Channel c, int handle)
        {
            byte[] buf = new byte[8192];
            IntPtr mem = Marshal.AllocHGlobal(buf.Length);
            try
            {
                for (int left = c.metaint, n; !c.freed && (n = c.net.Read(buf, 0, c.metaint > 0 ? Math.Min(left, buf.Length) : buf.Length)) > 0;)
                {
                    Marshal.Copy(buf, 0, mem, n);
                    c.proc?.Invoke(mem, n, c.user);
                    lock (c) foreach (Stream s in c.encoders.ToArray()) try { s.Write(buf, 0, n); } catch (IOException) { c.encoders.Remove(s); }
                    if (c.metaint > 0 && (left -= n) == 0)
                    {
                        int len = c.net.ReadByte() * 16;
                        if (len < 0) break;
                        byte[] block = new byte[len];
                        for (int got = 0, r; got < len; got += r) if ((r = c.net.Read(block, got, len - got)) == 0) throw new EndOfStreamException();
                        Meta(c, handle, block);
                        left = c.metaint;
                    }
                }
                if (!c.freed) c.proc?.Invoke(IntPtr.Zero, 0, c.user);
            }
            catch (Exception e) when (c.freed || e is IOException) { }
            finally { Marshal.FreeHGlobal(mem); c.End(); }
        }

        static void Meta(Channel c, int handle, byte[] block)
        {
            byte[] data = block.TakeWhile(b => b != 0).ToArray();
            if (data.Length == 0 || c.meta != null && c.meta.SequenceEqual(data)) return;
            IntPtr p = Marshal.AllocHGlobal(data.Length + 1);
            Marshal.Copy(data, 0, p, data.Length);
            Marshal.WriteByte(p, data.Length, 0);
            (int id, SYNCPROC proc, IntPtr user)[] syncs;
            lock (c)
            {
                if (c.freed) { Marshal.FreeHGlobal(p); return; }
                c.meta = data;
                c.metaPtrs.Add(p);
                syncs = c.syncs.ToArray();
            }
            foreach (var s in syncs) s.proc(s.id, handle, 0, s.user);
        }

        public static bool BASS_StreamFree(int handle)
        {
            Channel c;
            lock (channels) if (channels.TryGetValue(handle, out c)) channels.Remove(handle);
            if (c == null) return Fail(BASSError.BASS_ERROR_HANDLE) != 0;
            lock (c)
            {
                c.freed = true;
                foreach (IntPtr p in c.metaPtrs) Marshal.FreeHGlobal(p);
                c.metaPtrs.Clear();
            }
            c.client?.Close();
            c.End();
            return true;
        }
        /// <summary>
        /// restart is ignored; the call only sets the flag that BASS_ChannelIsActive reads.
        /// </summary>
        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            Channel c = Get(handle);
            if (c != null) c.playing = true;
            return c != null;
        }
        public static bool BASS_ChannelStop(int handle)
        {
            Channel c = Get(handle);
            if (c != null) c.playing = false;
            return c != null;
        }
        /// <summary>
        /// Reports only PLAYING or STOPPED, never STALLED or PAUSED as real BASS can.
        /// </summary>
        public static BASSActive BASS_ChannelIsActive(int handle)
        {
            Channel c = Get(handle);
            return c != null && c.playing && !c.ended ? BASSActive.BASS_ACTIVE_PLAYING : BASSActive.BASS_ACTIVE_STOPPED;
        }
        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            Channel c = Get(handle);
            if (c != null) lock (c) c.attribs[attrib] = value;
            return c != null;
        }
        /// <summary>
        /// An attribute never set, such as BASS_ATTRIB_FREQ, gives 0 through TryGetValue and the
        /// call still returns true; real BASS returns the channel's sample rate.
        /// </summary>
        public static bool BASS_ChannelGetAttribute(int handle, BASSAttribute attrib, ref float value)
        {
            Channel c = Get(handle);
            if (c != null) lock (c) c.attribs.TryGetValue(attrib, out value);
            return c != null;
        }
        /// <summary>
        /// type and param are ignored: every sync fires on each new metadata block, as if it were
        /// BASS_SYNC_META.
        /// </summary>
        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
        {
            Channel c = Get(handle);
            if (c == null) return 0;
            int id = Interlocked.Increment(ref lastHandle);
            lock (c) c.syncs.Add((id, proc, user));
            return id;
        }
        /// <summary>
        /// Only BASS_TAG_META is served; any other tag type gives IntPtr.Zero, unlike real BASS,
        /// which also returns ICY and HTTP header pointers.
        /// </summary>
        public static IntPtr BASS_ChannelGetTags(int handle, BASSTag tags)
        {
            Channel c = Get(handle);
            if (c == null || tags != BASSTag.BASS_TAG_META) return IntPtr.Zero;
            lock (c) return c.metaPtrs.Count > 0 ? c.metaPtrs[c.metaPtrs.Count - 1] : IntPtr.Zero;
        }
        public static string[] BASS_ChannelGetTagsICY(int handle) => Get(handle)?.icy;
        public static string[] BASS_ChannelGetTagsHTTP(int handle) => Get(handle)?.http;
        public static string[] BASS_ChannelGetTagsMETA(int handle)
        {
            byte[] meta = Get(handle)?.meta;
            return meta == null ? null : Ansi.GetString(meta).Split(new[] { "';" }, StringSplitOptions.RemoveEmptyEntries).Select(s => s + "'").ToArray();
        }

        internal static bool AddEncoder(int handle, Stream input)
        {
            Channel c = Get(handle);
            if (c == null) return false;
            lock (c) { if (c.ended) return false; c.encoders.Add(input); }
            return true;
        }
        internal static void RemoveEncoder(int handle, Stream input)
        {
            Channel c = Get(handle);
            if (c != null) lock (c) c.encoders.Remove(input);
        }
    }
}

namespace Un4seen.Bass.AddOn.Enc
{
    public delegate void ENCODENOTIFYPROC(int handle, int status, IntPtr user);
}

namespace Un4seen.Bass.AddOn.Tags
{
    public class TAG_INFO
    {
        public string title = string.Empty, artist = string.Empty, album = string.Empty, genre = string.Empty;
        public int bitrate;
        public BASSTag tagType = BASSTag.BASS_TAG_UNKNOWN;

        // Reads StreamTitle='Artist - Title'; from a META tag; true when title or artist changed.
        public bool UpdateFromMETA(IntPtr data, bool utf8, bool multiple)
        {
            if (data == IntPtr.Zero) return false;
            int n = 0;
            while (Marshal.ReadByte(data, n) != 0) n++;
            byte[] bytes = new byte[n];
            Marshal.Copy(data, bytes, 0, n);
            string meta = (utf8 ? Encoding.UTF8 : Bass.Ansi).GetString(bytes);
            int i = meta.IndexOf("StreamTitle='");
            if (i < 0) return false;
            string t = meta.Substring(i + 13);
            t = t.IndexOf("';") < 0 ? t.TrimEnd('\'', ';') : t.Substring(0, t.IndexOf("';"));
            int d = t.IndexOf(" - ");
            string a = d < 0 ? string.Empty : t.Substring(0, d).Trim(), ti = t.Substring(d < 0 ? 0 : d + 3).Trim();
            if (a == artist && ti == title) return false;
            artist = a;
            title = ti;
            return true;
        }
    }

    public static class BassTags
    {
        // ICY (else HTTP) headers: icy-name as album, icy-genre, icy-br; then the META tag.
        public static bool BASS_TAG_GetFromURL(int stream, TAG_INFO tags)
        {
            string[] head = Bass.BASS_ChannelGetTagsICY(stream);
            tags.tagType = head != null ? BASSTag.BASS_TAG_ICY : BASSTag.BASS_TAG_HTTP;
            if ((head = head ?? Bass.BASS_ChannelGetTagsHTTP(stream)) == null) return false;
            tags.album = Bass.Header(head, "icy-name") ?? tags.album;
            tags.genre = Bass.Header(head, "icy-genre") ?? tags.genre;
            if (int.TryParse(Bass.Header(head, "icy-br"), out int br)) tags.bitrate = br;
            IntPtr meta = Bass.BASS_ChannelGetTags(stream, BASSTag.BASS_TAG_META);
            if (meta != IntPtr.Zero) { tags.UpdateFromMETA(meta, false, false); tags.tagType = BASSTag.BASS_TAG_META; }
            return true;
        }
    }
}

namespace Un4seen.Bass.Misc
{
    public class EncoderLAME
    {
        public enum LAMEQuality { None = -1, Q0, Q1, Q2, Q3, Q4, Q5, Q6, Q7, Q8, Q9 }
        readonly int channel;
        Process lame;
        Stream input;

        public EncoderLAME(int channel) { this.channel = channel; }
        public string InputFile { get; set; }
        public string OutputFile { get; set; }
        public int LAME_Bitrate { get; set; } = 128;
        public LAMEQuality LAME_Quality { get; set; } = LAMEQuality.None;
        public bool EncoderExists => (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(':').Any(d => File.Exists(Path.Combine(d, "lame")));
        public bool IsActive => lame != null && !lame.HasExited;

        // lame --mp3input re-encodes the channel's bytes, read from its standard input, into OutputFile.
        public bool Start(ENCODENOTIFYPROC proc, IntPtr user, bool paused)
        {
            if (IsActive) return false;
            string args = "--quiet --mp3input -b " + LAME_Bitrate + (LAME_Quality == LAMEQuality.None ? "" : " -q " + (int)LAME_Quality)
                + " - \"" + OutputFile.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            try { lame = Process.Start(new ProcessStartInfo("lame", args) { UseShellExecute = false, RedirectStandardInput = true }); }
            catch (Exception) { return false; }
            input = lame.StandardInput.BaseStream;
            if (Bass.AddEncoder(channel, input)) return true;
            Stop();
            return false;
        }
        public bool Stop()
        {
            if (lame == null) return false;
            Bass.RemoveEncoder(channel, input);
            input.Close();
            lame.WaitForExit(10000);
            return true;
        }
    }
}
