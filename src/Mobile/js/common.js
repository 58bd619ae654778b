// The mobile site's message box (obvilix_msg), which the pay-center pages call: shows the message.
function obvilix_msg(msg) {
    alert(msg);
}
