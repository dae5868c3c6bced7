// Shared script that UIHelper.InsertStyleSheetAndJavaScript adds to every page: it adds the
// shared style sheet.
(function () {
    var css = "body{margin:0;overflow:hidden;font-family:Arial,Helvetica,sans-serif;}";
    var style = document.createElement("style");
    style.type = "text/css";
    document.getElementsByTagName("head")[0].appendChild(style);
    if (style.styleSheet) {
        style.styleSheet.cssText = css;
    } else {
        style.appendChild(document.createTextNode(css));
    }
})();
