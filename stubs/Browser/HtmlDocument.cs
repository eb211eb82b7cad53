// Stand-in for the HTML document interfaces of the web browser control: a document whose body
// holds plain HTML read into paragraphs of text and links, and a window that gives the event
// being handled while the document's click handler runs.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml {
	public interface IHTMLElement {
		string id { get; set; }
		string tagName { get; }
		string innerText { get; set; }
	}

	public interface IHTMLEventObj {
		string type { get; }
		IHTMLElement srcElement { get; }
	}

	public interface IHTMLWindow2 {
		IHTMLEventObj @event { get; }
	}

	public interface IHTMLDocument2 {
		IHTMLElement body { get; }
		IHTMLWindow2 parentWindow { get; }
		object onclick { get; set; }
	}

	public class HTMLElement : IHTMLElement {
		public HTMLElement(string tagName, string id) {
			this.tagName = tagName;
			this.id = id;
		}
		public string id { get; set; }
		public string tagName { get; private set; }
		/// <summary>
		/// On any element but the body, setting innerText here only stores the string. A browser
		/// would replace the element's content in the page.
		/// </summary>
		public virtual string innerText { get; set; }
	}

	/// <summary>A paragraph of the page: its text and the links in it.</summary>
	public class HTMLParagraph {
		internal HTMLParagraph(bool heading) { Heading = heading; }
		internal readonly StringBuilder text = new StringBuilder();
		internal readonly List<HTMLLinkSpan> links = new List<HTMLLinkSpan>();
		public bool Heading { get; private set; }
		public string Text { get { return text.ToString(); } }
		public IList<HTMLLinkSpan> Links { get { return links; } }
	}

	public class HTMLLinkSpan {
		internal HTMLLinkSpan(HTMLElement element, int start) { Element = element; Start = start; }
		public HTMLElement Element { get; private set; }
		public int Start { get; private set; }
		public int Length { get; internal set; }
	}

	public class HTMLBody : HTMLElement {
		/// <summary>
		/// Text is split only into comments, tags and text runs, and the page is read as flat
		/// paragraphs rather than the browser's element tree. A tag outside the block, hidden and
		/// "a" lists is dropped, and its text is kept.
		/// </summary>
		static readonly Regex tokens = new Regex(@"<!--.*?-->|<(/?)(\w+)([^>]*)>|([^<]+)", RegexOptions.Singleline);
		static readonly Regex idAttribute = new Regex(@"\bid\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s>]+))", RegexOptions.IgnoreCase);
		static readonly string[] blocks = { "p", "br", "div", "h1", "h2", "h3", "h4", "li", "tr", "table", "ul", "ol", "hr" };
		static readonly string[] hidden = { "head", "title", "style", "script" };
		readonly List<HTMLParagraph> paragraphs = new List<HTMLParagraph>();
		string html = "";

		public HTMLBody() : base("BODY", null) { }

		public event EventHandler Changed;

		public IList<HTMLParagraph> Paragraphs { get { return paragraphs; } }

		public string innerHTML {
			get { return html; }
			set {
				html = value ?? "";
				Parse();
				if(Changed != null) Changed(this, EventArgs.Empty);
			}
		}

		public override string innerText {
			get {
				List<string> lines = new List<string>();
				foreach(HTMLParagraph p in paragraphs) lines.Add(p.Text);
				return string.Join("\r\n", lines.ToArray());
			}
			set { innerHTML = WebUtility.HtmlEncode(value ?? "").Replace("\n", "<br>"); }
		}

		void Parse() {
			paragraphs.Clear();
			HTMLParagraph paragraph = null;
			HTMLLinkSpan link = null;
			string skipUntil = null;
			foreach(Match m in tokens.Matches(html)) {
				string tag = m.Groups[2].Value.ToLowerInvariant();
				bool closing = m.Groups[1].Length > 0;
				if(skipUntil != null) {
					if(closing && tag == skipUntil) skipUntil = null;
					continue;
				}
				if(m.Groups[4].Success) {
					string text = Regex.Replace(WebUtility.HtmlDecode(m.Groups[4].Value), @"\s+", " ");
					if(paragraph == null) {
						text = text.TrimStart();
						if(text.Length == 0) continue;
						paragraph = new HTMLParagraph(false);
						paragraphs.Add(paragraph);
					}
					paragraph.text.Append(text);
					if(link != null) link.Length = paragraph.text.Length - link.Start;
				} else if(Array.IndexOf(hidden, tag) >= 0 && !closing) {
					skipUntil = tag;
				} else if(Array.IndexOf(blocks, tag) >= 0) {
					paragraph = null;
					if(tag.StartsWith("h") && tag.Length == 2 && !closing) {
						paragraph = new HTMLParagraph(true);
						paragraphs.Add(paragraph);
					}
				} else if(tag == "a") {
					link = null;
					if(closing) continue;
					Match id = idAttribute.Match(m.Groups[3].Value);
					string value = id.Success ? WebUtility.HtmlDecode(id.Groups[1].Value + id.Groups[2].Value + id.Groups[3].Value) : null;
					if(paragraph == null) {
						paragraph = new HTMLParagraph(false);
						paragraphs.Add(paragraph);
					}
					link = new HTMLLinkSpan(new HTMLElement("A", value), paragraph.text.Length);
					paragraph.links.Add(link);
				}
			}
			foreach(HTMLParagraph p in paragraphs)
				foreach(HTMLLinkSpan span in p.links)
					span.Element.innerText = p.Text.Substring(span.Start, span.Length);
			paragraphs.RemoveAll(p => p.Text.Trim().Length == 0);
		}
	}

	class HTMLEventObj : IHTMLEventObj {
		public HTMLEventObj(string type, IHTMLElement srcElement) {
			this.type = type;
			this.srcElement = srcElement;
		}
		public string type { get; private set; }
		public IHTMLElement srcElement { get; private set; }
	}

	class HTMLWindow2 : IHTMLWindow2 {
		public IHTMLEventObj @event { get; set; }
	}

	public class HTMLDocument : IHTMLDocument2 {
		readonly HTMLBody bodyElement = new HTMLBody();
		readonly HTMLWindow2 window = new HTMLWindow2();

		/// <summary>
		/// Unlike the browser's document, this one is built straight from an HTML string and parses
		/// it at once.
		/// </summary>
		public HTMLDocument(string html) { bodyElement.innerHTML = html; }

		public IHTMLElement body { get { return bodyElement; } }
		public IHTMLWindow2 parentWindow { get { return window; } }
		public object onclick { get; set; }

		/// <summary>
		/// A click in the page: the window's event describes it while the document's click handler
		/// runs; a handler object is called through its default (DispId 0) method.
		/// </summary>
		public void FireClick(IHTMLElement source) {
			if(onclick == null) return;
			window.@event = new HTMLEventObj("click", source);
			try {
				foreach(MethodInfo method in onclick.GetType().GetMethods()) {
					DispIdAttribute dispId = (DispIdAttribute)Attribute.GetCustomAttribute(method, typeof(DispIdAttribute));
					if(dispId != null && dispId.Value == 0 && method.GetParameters().Length == 0) {
						try { method.Invoke(onclick, null); }
						catch(TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
						break;
					}
				}
			} finally {
				window.@event = null;
			}
		}
	}
}
