/*
 * Moves enhanced metafiles between the Windows clipboard and GDI+ Metafile objects through user32
 * and gdi32 calls. Reading copies the clipboard's metafile handle and wraps the copy, while
 * writing copies the Metafile's handle, empties the clipboard and hands that copy over. Each
 * method opens and closes the clipboard itself.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SoulLinkMap
{
	/// <summary>
	/// 拡張メタファイルをクリップボードと受け渡しするヘルパークラス.
	/// </summary>
	public class BusinessClipboardMetafileHelper
	{			
		
		/// <summary>
		/// ビジネスクリップボードメタファイルヘルパークラスを初期化します.
		/// </summary>
		public BusinessClipboardMetafileHelper()
		{
		}

		/// <summary>
		/// Standard Windows clipboard format id for enhanced metafiles, used both to query and to
		/// set clipboard data.
		/// </summary>
		private const Int32	CF_ENHMETAFILE	= 14;

		[DllImport("user32.dll")]
		private static extern Boolean OpenClipboard(IntPtr hWndNewOwner);

		[DllImport("user32.dll")]
		private static extern Int32 IsClipboardFormatAvailable(Int32 wFormat);

		[DllImport("user32.dll")]
		private static extern Boolean EmptyClipboard();

		[DllImport("user32.dll")]
		private static extern IntPtr GetClipboardData(Int32 wFormat);

		[DllImport("user32.dll")]
		private static extern IntPtr SetClipboardData(UInt32 uFormat, IntPtr hMem);

		[DllImport("user32.dll")]
		private static extern Boolean CloseClipboard();

		[DllImport("gdi32.dll")]
		private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);

		[DllImport("gdi32.dll")]
		private static extern Boolean DeleteEnhMetaFile(IntPtr hemf);

		/// <summary>
		/// クリップボード上に拡張メタファイルがあるかどうかを検査し, あればそれへのポインタを返す.
		/// </summary>
		/// <param name="hWnd">ハンドル</param>
		/// <returns>拡張メタファイル</returns>
		public static Metafile GetEnhMetafileOnClipboard(IntPtr hWnd)
		{
			Metafile mf = null;
			
			if (OpenClipboard(hWnd))
			{
				try
				{
					if (IsClipboardFormatAvailable(CF_ENHMETAFILE) != 0)
					{
						// A copy is taken because the handle from GetClipboardData still belongs
						// to the clipboard and must not be deleted by the caller.
						IntPtr hEmf = CopyEnhMetaFile(GetClipboardData(CF_ENHMETAFILE), new IntPtr(0));

						// The Metafile takes ownership of this private copy because deleteEmf
						// is true; the clipboard's own handle is left untouched.
						mf = new Metafile(hEmf, true);
					}
				}
				finally
				{
					// Runs even if the Metafile constructor throws, so the clipboard is not left
					// open.
					CloseClipboard();
				}
			}

			return mf;
		}

		/// <summary>
		/// 拡張メタファイルをクリップボードにコピーします.
		/// </summary>
		/// <param name="hWnd">引数のＨＷＮＤ</param>
		/// <param name="mf">メタファイルオブジェクト.</param>
		/// <returns>クリップボードコピーに成功した場合は true, それ以外は false.</returns>
		public static Boolean PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
		{
			Boolean bResult = false;

			// Once this handle is retrieved, mf can no longer be used for drawing, which is why
			// the handle is deleted at the end of this method.
			IntPtr hEmfTo = mf.GetHenhmetafile();

			if (!hEmfTo.Equals(new IntPtr(0)))
			{
				IntPtr hEmfClip = CopyEnhMetaFile(hEmfTo,  new IntPtr(0));

				if (!hEmfClip.Equals(new IntPtr(0)))
				{
					if (OpenClipboard(hWnd))
					{
						if (EmptyClipboard())
						{
							IntPtr hRes = SetClipboardData(CF_ENHMETAFILE, hEmfClip);
							
							// SetClipboardData returns the handle it stored, so a match means the
							// clipboard accepted the copy and now owns it.
							bResult = hRes.Equals(hEmfClip);
						}

						CloseClipboard();
					}
				}

				DeleteEnhMetaFile(hEmfTo);
			}

			return bResult;
		}
	}
}
