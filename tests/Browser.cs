using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace BrivaNor.Tests;

/// <summary>A page as the browser got it: the address after redirects, the status and the parsed HTML.</summary>
public sealed class Page
{
    public Uri Url;
    public HttpStatusCode Status;
    public string Html;
    public IHtmlDocument Doc;
    /// <summary>The text of the first alert('...') the page's script shows (the pages' JsWindows messages), or null.</summary>
    public string Alert => Regex.Match(Html, @"alert\(\s*['""](.*?)['""]\s*\)") is { Success: true } m ? m.Groups[1].Value : null;
}

/// <summary>Drives the site as a browser would: keeps cookies, follows redirects, posts forms back with their
/// hidden fields (__VIEWSTATE, __EVENTVALIDATION, __VIEWSTATEGENERATOR ...) and the controls' current values.</summary>
public sealed class Browser
{
    public CookieContainer Cookies { get; } = new CookieContainer();
    readonly HttpClient http;

    public Browser(Site site)
    {
        // Cookies may hold raw UTF-8 text (user names), as browsers take and send them.
        http = new HttpClient(new SocketsHttpHandler { CookieContainer = Cookies,
            RequestHeaderEncodingSelector = (_, _) => Encoding.UTF8, ResponseHeaderEncodingSelector = (_, _) => Encoding.UTF8 })
        { BaseAddress = new Uri(site.Url + "/"), Timeout = TimeSpan.FromMinutes(3) };
    }

    public Page Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, url));

    /// <summary>Posts the page's form (the one holding __VIEWSTATE, else the first). Keys of <paramref name="values"/>
    /// are control names or their last part (TextBox1 for ctl00$Main$TextBox1); a null value drops the field (unticks a
    /// box). <paramref name="button"/> names the submit button clicked; a LinkButton is __EVENTTARGET in values.</summary>
    public Page Post(Page page, IDictionary<string, string> values = null, string button = null)
    {
        var form = page.Doc.Forms.FirstOrDefault(f => f.QuerySelector("input[name=__VIEWSTATE]") != null) ?? page.Doc.Forms[0];
        var fields = new List<KeyValuePair<string, string>>();
        foreach (var e in form.Elements.Where(e => e.HasAttribute("name") && !e.HasAttribute("disabled")))
        {
            string name = e.GetAttribute("name");
            switch (e)
            {
                case IHtmlInputElement i when i.Type is "submit" or "button" or "reset" or "file":
                    if (Is(name, button)) fields.Add(new(name, i.Value));
                    break;
                case IHtmlInputElement i when i.Type is "checkbox" or "radio":
                    if (i.IsChecked) fields.Add(new(name, i.HasAttribute("value") ? i.Value : "on"));
                    break;
                case IHtmlInputElement i: fields.Add(new(name, i.Value)); break;
                case IHtmlTextAreaElement t: fields.Add(new(name, t.Value)); break;
                case IHtmlSelectElement s:
                    var chosen = s.Options.Where(o => o.IsSelected).ToList();
                    if (chosen.Count == 0 && !s.IsMultiple && s.Options.Length > 0) chosen.Add(s.Options[0]);
                    chosen.ForEach(o => fields.Add(new(name, o.Value)));
                    break;
                case IHtmlButtonElement b:
                    if (Is(name, button)) fields.Add(new(name, b.Value));
                    break;
            }
        }
        // An image button (asp:ImageButton; not among form.Elements) sends where it was clicked: name.x and name.y.
        foreach (var i in form.QuerySelectorAll("input[type=image][name]").Where(i => Is(i.GetAttribute("name"), button)))
        {
            fields.Add(new(i.GetAttribute("name") + ".x", "1"));
            fields.Add(new(i.GetAttribute("name") + ".y", "1"));
        }
        foreach (var kv in values ?? new Dictionary<string, string>())
        {
            string name = form.Elements.Select(e => e.GetAttribute("name")).FirstOrDefault(n => n != null && Is(n, kv.Key)) ?? kv.Key;
            fields.RemoveAll(f => f.Key == name);
            if (kv.Value != null) fields.Add(new(name, kv.Value));
        }
        string action = form.GetAttribute("action");
        var url = string.IsNullOrEmpty(action) ? page.Url : new Uri(page.Url, action);
        return Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = new FormUrlEncodedContent(fields), Headers = { Referrer = page.Url } });
    }

    /// <summary>Posts the page's form as a browser does when it holds a file input (multipart/form-data, an empty
    /// part for each file input); <paramref name="values"/> as in Browser.Post, by full name or last part.</summary>
    public Page PostMultipart(Page page, IDictionary<string, string> values, string fileInput = null, string fileName = "", byte[] file = null)
    {
        var form = page.Doc.Forms.First(f => f.QuerySelector("input[name=__VIEWSTATE]") != null);
        var content = new MultipartFormDataContent();
        var set = new HashSet<string>();
        foreach (var kv in values)
        {
            string name = form.Elements.Select(e => e.GetAttribute("name")).FirstOrDefault(n => n != null && (n == kv.Key || n.EndsWith("$" + kv.Key))) ?? kv.Key;
            set.Add(name);
            content.Add(new StringContent(kv.Value), name);
        }
        foreach (var e in form.Elements.Where(e => e.HasAttribute("name") && !set.Contains(e.GetAttribute("name"))))
        {
            string name = e.GetAttribute("name"), type = e.GetAttribute("type") ?? "";
            if (type == "file")
            {
                bool chosen = fileInput != null && name.EndsWith(fileInput);
                var part = new ByteArrayContent(chosen ? file : Array.Empty<byte>());
                part.Headers.ContentDisposition = new("form-data") { Name = "\"" + name + "\"", FileName = "\"" + (chosen ? fileName : "") + "\"" };
                part.Headers.ContentType = new(chosen ? "image/png" : "application/octet-stream");
                content.Add(part);
            }
            else if (e is AngleSharp.Html.Dom.IHtmlInputElement i && type is not ("submit" or "image" or "button" or "checkbox" or "radio")) content.Add(new StringContent(i.Value), name);
            else if (e is AngleSharp.Html.Dom.IHtmlInputElement r && type is "checkbox" or "radio" && r.IsChecked) content.Add(new StringContent(r.Value), name);
            else if (e is AngleSharp.Html.Dom.IHtmlTextAreaElement t) content.Add(new StringContent(t.Value), name);
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(page.Url, form.GetAttribute("action") ?? "")) { Content = content });
    }


    static bool Is(string name, string key) => key != null && (name == key || name.EndsWith("$" + key));

    Page Send(HttpRequestMessage request)
    {
        using var response = http.Send(request);
        string html = response.Content.ReadAsStringAsync().Result;
        return new Page { Url = response.RequestMessage.RequestUri, Status = response.StatusCode, Html = html, Doc = new HtmlParser().ParseDocument(html) };
    }
}
