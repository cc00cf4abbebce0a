// Registration forms: as the user leaves the user name / e-mail field, ask the site whether it is free
// (/Ajax/js_check_username.aspx, /Ajax/js_check_person_email.aspx answer "ok" or what is wrong) and show the answer beside it.
function check_username(input, type) {
    check_field(input, '/Ajax/js_check_username.aspx?type=' + type + '&username=');
}
function check_person_email(input) {
    check_field(input, '/Ajax/js_check_person_email.aspx?email=');
}
function check_field(input, url) {
    var x = new XMLHttpRequest();
    x.open('GET', url + encodeURIComponent(input.value), true);
    x.onreadystatechange = function () {
        if (x.readyState != 4 || x.status != 200) return;
        var tip = input.nextSibling;
        if (!tip || tip.className != 'check_tip') {
            tip = document.createElement('span');
            tip.className = 'check_tip';
            input.parentNode.insertBefore(tip, input.nextSibling);
        }
        var ok = x.responseText == 'ok';
        tip.style.color = ok ? 'green' : 'red';
        tip.textContent = ok ? '可以使用' : x.responseText;
    };
    x.send();
}
