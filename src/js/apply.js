// The friend-link application form (/FriendLink/FriendLink.aspx): posts it to /FriendLink/Apply.ashx and shows the answer.
document.addEventListener('DOMContentLoaded', function () {
    var form = document.getElementById('applyForm');
    form.addEventListener('submit', function (e) {
        e.preventDefault();
        var xhr = new XMLHttpRequest();
        xhr.open('POST', form.action);
        xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        xhr.onload = function () {
            alert(xhr.responseText);
            if (xhr.status == 200) form.reset();
        };
        xhr.send(new URLSearchParams(new FormData(form)).toString());
    });
});
