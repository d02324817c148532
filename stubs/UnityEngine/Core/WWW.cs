// Stand-in for Unity's WWW: reads a file:// url from disk, fetches an http(s) url with a plain GET; failures set error.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>A file is read at once; a web request runs in the background (5 s timeout) and a coroutine can yield it.</summary>
	public partial class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		private readonly Task<byte[]> download;
		private byte[] data;
		private string failure;

		public string url { get; }

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.Substring("file://".Length);
				try
				{
					data = File.ReadAllBytes(path);
				}
				catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
				{
					failure = "Couldn't open file " + path;
				}
			}
			else
			{
				download = Fetch(url);
			}
		}

		private static async Task<byte[]> Fetch(string url)
		{
			using (HttpResponseMessage response = await http.GetAsync(url).ConfigureAwait(false))
			{
				if (!response.IsSuccessStatusCode)
				{
					throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
				}
				return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
		}

		public bool isDone
		{
			get
			{
				if (download == null || data != null || failure != null)
				{
					return true;
				}
				if (!download.IsCompleted)
				{
					return false;
				}
				if (download.Status == TaskStatus.RanToCompletion)
				{
					data = download.Result;
				}
				else
				{
					Exception e = download.Exception?.GetBaseException();
					failure = e is TaskCanceledException ? "Request timeout" : e?.Message ?? "Request failed";
				}
				return true;
			}
		}

		public override bool keepWaiting => !isDone;

		public float progress => isDone ? 1f : 0f;

		/// <summary>Null when the request succeeded (or is still running).</summary>
		public string error => isDone ? failure : null;

		public byte[] bytes => isDone && data != null ? data : new byte[0];

		/// <summary>The bytes as UTF-8 text (a byte order mark is dropped).</summary>
		public string text
		{
			get
			{
				byte[] raw = bytes;
				int skip = raw.Length >= 3 && raw[0] == 0xEF && raw[1] == 0xBB && raw[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(raw, skip, raw.Length - skip);
			}
		}

		/// <summary>
		/// A clip described by the WAV header of the downloaded bytes (channels, rate, length); null,
		/// with an error logged, when the bytes are not a readable WAV file.
		/// </summary>
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType)
		{
			byte[] raw = bytes;
			string clipName = Path.GetFileNameWithoutExtension(url);
			if (raw.Length < 12 || Encoding.ASCII.GetString(raw, 0, 4) != "RIFF" || Encoding.ASCII.GetString(raw, 8, 4) != "WAVE")
			{
				Debug.LogError("Error: Cannot create FMOD::Sound instance for resource " + url);
				return null;
			}
			int channels = 0;
			int frequency = 0;
			int bitsPerSample = 0;
			int position = 12;
			while (position + 8 <= raw.Length)
			{
				string chunk = Encoding.ASCII.GetString(raw, position, 4);
				int size = BitConverter.ToInt32(raw, position + 4);
				if (size < 0)
				{
					break;
				}
				if (chunk == "fmt " && position + 24 <= raw.Length)
				{
					channels = BitConverter.ToInt16(raw, position + 10);
					frequency = BitConverter.ToInt32(raw, position + 12);
					bitsPerSample = BitConverter.ToInt16(raw, position + 22);
				}
				else if (chunk == "data" && channels > 0 && bitsPerSample >= 8)
				{
					int dataSize = Math.Min(size, raw.Length - position - 8);
					return AudioClip.Create(clipName, dataSize / (channels * (bitsPerSample / 8)), channels, frequency, stream);
				}
				position += 8 + size + (size & 1);
			}
			Debug.LogError("Error: Cannot create FMOD::Sound instance for resource " + url);
			return null;
		}

		public void Dispose()
		{
			data = null;
		}
	}
}
