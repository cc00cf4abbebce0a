// 广告版位模板：随屏移动（ZoneType 3，ZoneSetting：左,上,移动幅度），随页面滚动保持在窗口的同一位置。后台生成版位JS时在前面写入 var Zone（版位）和 var ZoneAD（已审核的广告）。
// 选出要显示的广告：版位未启用或没有广告时为 null；ShowType 1 随机，2 优先级最高，3 循环（按浏览次数轮换）
function ZoneAD_Pick() {
    if (Zone.ZoneAction != "√" || ZoneAD.length == 0) return null;
    if (Zone.ShowType == "2") {
        var best = ZoneAD[0];
        for (var i = 1; i < ZoneAD.length; i++) {
            if (parseInt(ZoneAD[i].Priority || "0", 10) > parseInt(best.Priority || "0", 10)) best = ZoneAD[i];
        }
        return best;
    }
    if (Zone.ShowType == "3") {
        var name = "ZoneAD_" + Zone.id + "=";
        var n = 0, c = document.cookie.split("; ");
        for (var j = 0; j < c.length; j++) {
            if (c[j].indexOf(name) == 0) n = parseInt(c[j].substring(name.length), 10) || 0;
        }
        document.cookie = name + (n + 1) + "; path=/";
        return ZoneAD[n % ZoneAD.length];
    }
    return ZoneAD[Math.floor(Math.random() * ZoneAD.length)];
}
// 广告的HTML：ADType 1 图片，2 动画，3 文本，4 代码，5 页面
function ZoneAD_Html(ad) {
    var w = parseInt(ad.ImgWidth, 10) > 0 ? ad.ImgWidth : Zone.ZoneWidth;
    var h = parseInt(ad.ImgHeight, 10) > 0 ? ad.ImgHeight : Zone.ZoneHeight;
    switch (ad.ADType) {
        case "1":
            return '<a href="' + ad.LinkUrl + '" target="' + (ad.LinkTarget || "_blank") + '"><img src="' + ad.ImgUrl + '" width="' + w + '" height="' + h + '" alt="' + (ad.LinkAlt || ad.ADName) + '" border="0" /></a>';
        case "2":
            return '<embed src="' + ad.ImgUrl + '" width="' + w + '" height="' + h + '" wmode="' + (ad.FlashWmode == "1" ? "transparent" : "window") + '" type="application/x-shockwave-flash"></embed>';
        case "5":
            return '<iframe src="' + ad.ADIntro + '" width="' + Zone.ZoneWidth + '" height="' + Zone.ZoneHeight + '" frameborder="0" scrolling="no"></iframe>';
        default:
            return ad.ADIntro;
    }
}
(function () {
    var ad = ZoneAD_Pick();
    if (!ad) return;
    var s = (Zone.ZoneSetting || "").split(",");
    document.write('<div style="position:fixed;z-index:100;left:' + (s[0] || 0) + 'px;top:' + (s[1] || 0) + 'px">' + ZoneAD_Html(ad) + '</div>');
})();
