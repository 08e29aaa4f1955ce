/*
 * Holds the fixed HTML skeletons for a framed web export: a frameset page, a left-hand outline
 * page, a content page for one item, and a block for each child item. The pages carry tokens
 * wrapped in # signs, such as #Title# or #Child.Soul.ID#, for values to go in. The content page's
 * #Child.Template# token marks where the child blocks belong. The class keeps no state; each
 * method just returns its literal.
 */
namespace MapIO
{
	/// <summary>
	/// Each string is a verbatim literal, so a doubled quote ("") stands for one quote in the HTML.
	/// The returned text also keeps its leading line break and trailing indentation. Hex colors
	/// such as #0000ff also start with #, so any token replacement must leave them intact.
	/// </summary>
	public static class MapIOTemplates
	{
		/// <summary>
		/// Splits the window into a 250-pixel menu column that loads outline.html and a content
		/// column opened at the #root.html# token. The frames are named _menu and _contents so that
		/// links can target a pane by name.
		/// </summary>
		public static string GetHTMLFrameTemplate()
		{
			return @"
<HTML>
<HEAD>
  <meta http-equiv=""Content-Type"" content=""text/html; charset=shift-jis"">
  <meta name=""GENERATOR"" content=""SoulLinkMap"">
  <meta name=""Keywords"" content=""SoulLinkMap,#Keyword.Title#"" lang=""ja"">
  <meta name=""description"" content=""フレーム"">
  <TITLE>#Keyword.Title#</TITLE>
</HEAD>
<FRAMESET COLS=""250,*"">
  <FRAME name=""_menu"" src=""outline.html"" scrolling=""auto"" frameborder=""1"">
  <FRAME name=""_contents"" src=""#root.html#"" scrolling=""auto"" frameborder=""1"">
  <NOFRAMES>
    <BODY>
    <P>このページはフレームを使用しています</P>
    </BODY>
  </NOFRAMES>
</FRAMESET>
</HTML>
            ";
		}
		/// <summary>
		/// The outline page declares Shift-JIS in its meta tag, so text written into it must use
		/// that encoding for browsers to read it. The nowrap list items keep long entries on one
		/// line inside the narrow menu column.
		/// </summary>
		public static string GetHTMLOutlineTemplate()
		{
			return @"
<html>
  <head>
  <meta http-equiv=""Content-Type"" content=""text/html; charset=shift-jis"">
  <meta name=""GENERATOR"" content=""SoulLinkMap"">
  <meta name=""Keywords"" content=""SoulLinkMap,#Keyword.Title#,メニュー"" lang=""ja"">
  <meta name=""description"" content=""#Keyword.Title#のメニュー"">

  <style type=""text/css"">
  <!--
  A:link { color: #0000ff; }
  A:visited { color: #0000ff; }
  A:active { color: #ff0000; }
  ul{
  margin: 0 0 0 1em;
  padding:0;
  }
  li{
  margin:0px;
  list-style-position:outside;
  white-space: nowrap;
  }
  -->
  </style>

  <title>#Title#</title>
  </head>
  <body>
    <div id=""header"">
      <strong><font face=""Tahoma"" color=""#8080ff"">SoulLinkMap</font></strong>
      <hr size=""1"">
      <strong><font size=""5"">#Title#</font></strong>
      <hr size=""1"">
    </div>
    <div id=""outline"">
#Outline#
    </div>
    <br>
    <div id=""footer"">
      <p align=""left""><font face=""Tahoma"" color=""#8080ff"" size=""2"">Exported By SoulLinkMap</font></p>
    </div>
  </body>
</html>
            ";
		}
		/// <summary>
		/// Describes one item in the content frame. The header shows its path, mark, ID and other
		/// fields, and #Child.Template# is where the child blocks go. One cell holds a single token
		/// that names three values joined by &amp;.
		/// </summary>
		public static string GetHTMLContentTemplate()
		{
			return @"
<html>
  <head>
  <meta http-equiv=""Content-Type"" content=""text/html; charset=shift-jis"">
  <meta name=""GENERATOR"" content=""SoulLinkMap"">
  <meta name=""Keywords"" content=""SoulLinkMap,#Keyword.Title#,#Keyword.This.Soul.ID#"" lang=""ja"">
  <meta name=""description"" content=""#Description.This.Soul.Message#"">

  <style type=""text/css"">
  <!--
  A:link { color: #0000ff; }
  A:visited { color: #0000ff; }
  A:active { color: #ff0000; }
  -->
  </style>

  <title>#Title#</title>
  </head>
  <body bgcolor=""#This.Body.InsideFrameColor#"">
    <div id=""header"">
      <strong><font face=""Tahoma"" color=""#8080ff"">SoulLinkMap</font></strong>
      <hr size=""1"">
      #MapPath#
      <br>
      <table cellspacing=""3"" cellpadding=""0"" border=""0"">
        <tr>
          <td>
            #This.Soul.Mark#
            #This.Soul.ID#
          </td>
          <td>
             #This.Soul.ShareCount&This.Body.ChildCount&This.Soul.Attributes#
          </td>
          <td>
             #This.Soul.UniqueID#
          </td>
        </tr>
      </table>
#This.Soul.Shares#
#This.Soul.SoulMates#
#This.Soul.Message#
#This.Soul.Links#
    </div>
    <br>
    <div id=""detail"">
      #Child.Template#
    </div>
    <br>
    <div id=""footer"">
      <p align=""right""><font face=""Tahoma"" color=""#8080ff"" size=""2"">Exported By SoulLinkMap</font></p>
    </div>
  </body>
</html>
            ";
		}
		/// <summary>
		/// Wraps each child in a div whose id is #Child.Body.UniqueID#, which gives the block an
		/// anchor that can be linked to. The left three-quarters of the table holds the message,
		/// and the right cell holds the attributes, tag and link lists.
		/// </summary>
		public static string GetHTMLContentDetailChildTemplate()
		{
			return @"
      <div id=""#Child.Body.UniqueID#"">
        <table cellspacing=""0"" cellpadding=""3"" width=""100%"" border=""1"" bgcolor=""#Child.Body.InsideFrameColor#"">
          <tr>
            <td colspan=""2"">
              <table cellspacing=""3"" cellpadding=""0"" border=""0"">
                <tr>
                  <td>
                    #Child.Soul.Mark#
                    #Child.Soul.ID#
                  </td>
                  <td>
                     #Child.Soul.ShareCount&Child.Body.ChildCount#
                  </td>
                  <td>
                     #Child.Soul.UniqueID#
                  </td>
                </tr>
              </table>
            </td>
          </tr>
          <tr>
            <td width=""75%"" valign=""top"">
              #Child.Soul.Message#
            </td>
            <td valign=""top"">
              #Child.Body.Attributes#
              #Child.Soul.Tag#
              #Child.Soul.SoulMates#
              #Child.Body.UrlLinks#
              #Child.Body.DirectoryLinks#
              #Child.Body.FileLinks#
              #Dummy1#
            </td>
          </tr>
        </table>
      </div>
            ";
		}
	}
}
