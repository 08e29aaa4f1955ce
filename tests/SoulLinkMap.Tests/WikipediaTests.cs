/*
 * Runs the Wikipedia page reader against a local Python server that answers as ja.wikipedia.org,
 * reached through the http_proxy setting. Each test instance starts its own server, points the
 * default web proxy at it, and kills it on Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using Xunit;

namespace SoulLinkMap.Tests
{
	/// <summary>Reads pages through the stand-in Wikipedia (stubs/wikipedia), reached as the program reaches it: http_proxy.</summary>
	public class WikipediaTests : IDisposable
	{
		readonly Process _server;

		/// <summary>
		/// CallerFilePath fills in this source file's path at compile time, so the script is
		/// located relative to the source tree, not the build output.
		/// </summary>
		static string StandIn([CallerFilePath] string here = "")
		{
			return Path.Combine(Path.GetDirectoryName(here), "..", "..", "stubs", "wikipedia", "wikipedia.py");
		}

		public WikipediaTests()
		{
			// The server's first line of standard output is its port, which the next line reads to
			// build the proxy address.
			_server = Process.Start(new ProcessStartInfo("python3", "\"" + StandIn() + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + _server.StandardOutput.ReadLine());
			// GetSystemWebProxy is called after http_proxy is set, so that it picks up the new
			// setting.
			WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
		}

		public void Dispose()
		{
			// xUnit builds one instance of this class per test, so each test's server is killed
			// when that test ends.
			_server.Kill();
			_server.Dispose();
		}

		static WikipediaPage Dive(string url)
		{
			// The downloader is disposed once the page text has been fetched, and parsing works on
			// that text alone.
			using (var downloader = new WikipediaPageDownloader())
			{
				return new WikipediaPage(downloader.GetPageContents(url), url);
			}
		}

		[Fact]
		public void DivesFromStartCategoryIntoAnArticle()
		{
			WikipediaPage category = Dive("http://ja.wikipedia.org/wiki/Category:主要カテゴリ");
			Assert.Equal(WikipediaPage.WikiPageType.Category, category.PageType);
			Assert.Equal("主要カテゴリ", category.Title);
			Assert.Equal(new[] { "自然", "文化", "百科事典" }, category.RefUrlList.Select(i => i.Title));
			// The third reference, titled "百科事典", is the article that the test dives into next.
			WikipediaPage article = Dive(category.RefUrlList[2].Url);
			Assert.Equal(WikipediaPage.WikiPageType.Item, article.PageType);
			Assert.Equal("百科事典", article.Title);
			Assert.Equal(new[] { WikipediaPage.WikiPageType.Item, WikipediaPage.WikiPageType.Item, WikipediaPage.WikiPageType.Category, WikipediaPage.WikiPageType.OuterLink },
				article.RefUrlList.Select(i => i.PageType).ToArray());
		}

		[Fact]
		public void MissingPageThrowsSoTheDiverShowsItsFailure()
		{
			// A missing page surfaces as a WebException whose response carries status 404.
			var e = Assert.Throws<WebException>(() => Dive("http://ja.wikipedia.org/wiki/存在しない記事"));
			Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)e.Response).StatusCode);
		}
	}
}
