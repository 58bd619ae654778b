// The back end's page helpers the pages' scripts call: _alert(message, reload, then) shows a
// message, then reloads the page (reload true) and/or runs then; listView() goes back from an
// edit page to its list (xxx_edit.aspx / xxx_write.aspx -> xxx.aspx).
function _alert(msg, reload, then) {
    alert(msg);
    if (typeof then === 'function') then();
    else if (reload === true) location.reload();
}
function listView() {
    var list = location.pathname.replace(/_(edit|write)\.aspx$/i, '.aspx');
    if (list !== location.pathname) location.href = list;
}
