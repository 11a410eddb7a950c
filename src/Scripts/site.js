// Shared script of the site: forms marked data-ajax are posted with FormData (files included) and the
// X-Requested-With header; the SonucModel answer (header, content) is shown and the page reloads on success.
function ajax(method, url, body, done) {
    var x = new XMLHttpRequest();
    x.open(method, url);
    x.setRequestHeader('X-Requested-With', 'XMLHttpRequest');
    x.onload = function () {
        var r;
        try { r = JSON.parse(x.responseText); } catch (e) { r = { result: false, header: 'Hata Oluştu', content: 'Sunucu cevabı: ' + x.status }; }
        done(r);
    };
    x.send(body);
}
function show(r) {
    var box = document.getElementById('sonuc');
    if (box) box.innerHTML = '<b>' + r.header + '</b> ' + r.content; else alert(r.header + '\n' + r.content);
}
function list(url, fields, render) {
    var body = new FormData();
    for (var k in fields) body.append(k, fields[k]);
    ajax('POST', url, body, function (r) { render(r.data || []); });
}
function esc(s) {
    return String(s === null || s === undefined ? '' : s).replace(/[&<>"]/g, function (c) { return { '&': '&amp;', '<': '&lt;', '>': '&gt;', '"': '&quot;' }[c]; });
}
document.addEventListener('submit', function (e) {
    var f = e.target;
    if (!f.hasAttribute('data-ajax')) return;
    e.preventDefault();
    ajax('POST', f.action, new FormData(f), function (r) {
        show(r);
        if (r.result && f.hasAttribute('data-goto') && r.data > 0) location = f.getAttribute('data-goto') + r.data;
        else if (r.result && !f.hasAttribute('data-stay')) setTimeout(function () { location.reload(); }, 800);
    });
});
