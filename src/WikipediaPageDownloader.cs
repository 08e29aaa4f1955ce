using System;
using System.Net;
using System.Text;

namespace SoulLinkMap
{
	/// <summary>
	/// Wikipedia のページを取得するクラスです。
	/// </summary>
	public class WikipediaPageDownloader : IDisposable
	{
		#region フィールド
		/// <summary>取得に使う WebClient（既定のプロキシ、Mono では http_proxy を使う）。</summary>
		private WebClient _client = new WebClient();
		#endregion

		#region メソッド
		/// <summary>
		/// ページの HTML を UTF-8 の文字列で取得します。取得できなければ WebException を投げます。
		/// </summary>
		/// <param name="url">ページの URL</param>
		public string GetPageContents(string url)
		{
			_client.Encoding = Encoding.UTF8;
			return _client.DownloadString(url);
		}

		/// <summary>
		/// WebClient を解放します。
		/// </summary>
		public void Dispose()
		{
			_client.Dispose();
		}
		#endregion
	}
}
