// The dictionary picker (UC/Ctrls/PopDivSelecter.ascx): its link opens the list it names (/Ajax/js_selecter_dic_items.aspx);
// 确定 writes the ticked items (at most data-max) into the control's hidden fields, values and names each joined by ",".
function PopDivSelecter_Open(a) {
    var box = a.parentNode;
    if (box.list) { box.removeChild(box.list); box.list = null; return false; }
    var x = new XMLHttpRequest();
    x.open('GET', a.href, true);
    x.onreadystatechange = function () {
        if (x.readyState != 4 || x.status != 200) return;
        var list = box.list = document.createElement('div');
        list.className = 'uc_popdiv_list';
        list.innerHTML = x.responseText + '<input type="button" value="确定" />';
        box.appendChild(list);
        var value = box.querySelector('input[id$="hd_Value"]'), text = box.querySelector('input[id$="hd_Text"]');
        var items = list.querySelectorAll('input.cb'), chosen = ',' + value.value + ',';
        for (var i = 0; i < items.length; i++) items[i].checked = chosen.indexOf(',' + items[i].value + ',') >= 0;
        list.querySelector('input[type="button"]').onclick = function () {
            var v = [], t = [], max = parseInt(a.getAttribute('data-max'), 10) || 1;
            for (var i = 0; i < items.length; i++)
                if (items[i].checked && v.length < max) { v.push(items[i].value); t.push(items[i].getAttribute('text')); }
            value.value = v.join(',');
            text.value = t.join(',');
            a.textContent = t.length ? text.value : '-不限-';
            box.removeChild(list); box.list = null;
        };
    };
    x.send();
    return false;
}
