// The messages the code-behinds emit (BLL Js.RichJsWindows, Js.JsWindows4Mobile, Js.AjaxJsWindows4Mobile*).
function PopMessageBox(h, w, title, msg) { alert(msg); }
function show_message(msg) { alert(msg); }
function show_message_g_and_go(msg, url) { alert(msg); location.href = url; }
