// 加入购物车 of the product pages: adds the product to the cookie Cart in the form IXTEZO.Cart reads
// (URL-encoded items "ID:quantity:attrs:packages" joined by "|"), once, then opens the cart page.
function addToCart(id, cartUrl) {
    var m = document.cookie.match(/(?:^|;\s*)Cart=([^;]*)/);
    var items = m ? decodeURIComponent(m[1].replace(/\+/g, ' ')).split('|') : [];
    items = items.filter(function (s) { return s != ''; });
    var has = items.some(function (s) { return s.split(':')[0] == String(id); });
    if (!has) items.push(id + ':1::');
    document.cookie = 'Cart=' + encodeURIComponent(items.join('|')) + '; path=/; max-age=2592000';
    location.href = cartUrl;
    return false;
}
