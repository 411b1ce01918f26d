// Stand-in for Unity's WWW download and Texture2D. file:// URLs read the file, http goes through
// the proxy that http_proxy names; images are decoded by StbImageSharp and PNGs written by
// StbImageWriteSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly string proxy = Environment.GetEnvironmentVariable("http_proxy");
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) });
        static readonly List<Task> pending = new List<Task>();
        readonly Task download;
        byte[] result;
        string failure;

        // The download starts at once.
        public WWW(string url)
        {
            download = Load(url);
            pending.Add(download);
        }

        async Task Load(string url)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    result = await File.ReadAllBytesAsync(new Uri(url).LocalPath);
                    return;
                }
                using HttpResponseMessage response = await client.GetAsync(url);
                if (response.IsSuccessStatusCode)
                    result = await response.Content.ReadAsByteArrayAsync();
                else
                    failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        // The stand-in's network answers between two frames.
        internal static void WaitAll()
        {
            Task.WaitAll(pending.ToArray(), TimeSpan.FromSeconds(30));
            pending.Clear();
        }

        public bool isDone => download.IsCompleted;
        public string error => isDone ? failure : null;
        public byte[] bytes => result ?? new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public string data => text;

        public void LoadImageIntoTexture(Texture2D texture) => texture.Load(bytes);

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        byte[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// The format and mipmap arguments are ignored here, and the texture only takes the size.
        /// In Unity they set the texture's pixel format and whether it has a mip chain.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

        // The stand-in's screen is blank, so what is read is black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) => pixels = new byte[width * height * 3];

        /// <summary>
        /// This does nothing here. In Unity, Apply uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(pixels ?? new byte[width * height * 3], width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, png);
            return png.ToArray();
        }

        // Takes the image's size and pixels.
        internal void Load(byte[] data)
        {
            StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlue);
            (width, height, pixels) = (image.Width, image.Height, image.Data);
        }
    }
}
