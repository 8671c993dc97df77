/*
 * Stand-in for the jqzoom jQuery plugin, which no package registry serves.
 * jQuery.fn.jqzoom(options), called on a link to a full-size image that holds its thumbnail:
 * while the pointer is over the thumbnail, a zoom window of zoomWidth x zoomHeight, placed by
 * position ('right', 'left', 'top' or 'bottom'), xOffset and yOffset, shows the full image at the
 * point under the pointer, with a lens over that part of the thumbnail (unless lens is false) and
 * the thumbnail's title (unless title is false). jqzoom.css styles jqZoomWindow, jqZoomTitle, jqZoomPup.
 */
(function ($) {
    $.fn.jqzoom = function (options) {
        var settings = $.extend({ zoomWidth: 200, zoomHeight: 200, position: 'right', xOffset: 10, yOffset: 0, lens: true, title: true }, options);

        return this.each(function () {
            var link = $(this), thumb = link.find('img'), zoom, full, lens;

            link.css({ position: 'relative', display: 'inline-block' }).click(function () { return false; });

            link.mouseenter(function () {
                var offset = link.offset(), left = offset.left + thumb.outerWidth() + settings.xOffset, top = offset.top + settings.yOffset;
                if (settings.position == 'left') left = offset.left - settings.zoomWidth - settings.xOffset;
                if (settings.position == 'top' || settings.position == 'bottom') {
                    left = offset.left + settings.xOffset;
                    top = settings.position == 'top' ? offset.top - settings.zoomHeight - settings.yOffset : offset.top + thumb.outerHeight() + settings.yOffset;
                }
                zoom = $('<div class="jqZoomWindow"></div>').css({ left: left, top: top, width: settings.zoomWidth, height: settings.zoomHeight }).appendTo('body');
                full = $('<img />').attr('src', link.attr('href')).appendTo(zoom);
                if (settings.title !== false && thumb.attr('title')) $('<div class="jqZoomTitle"></div>').text(thumb.attr('title')).appendTo(zoom);
                if (settings.lens !== false) lens = $('<div class="jqZoomPup"></div>').appendTo(link);
            }).mouseleave(function () {
                zoom.remove();
                if (lens) lens.remove();
                lens = null;
            }).mousemove(function (e) {
                var rx = full[0].width / thumb.width(), ry = full[0].height / thumb.height();
                var offset = link.offset(), x = e.pageX - offset.left, y = e.pageY - offset.top;
                if (!rx || !ry) return;
                full.css({ left: settings.zoomWidth / 2 - x * rx, top: settings.zoomHeight / 2 - y * ry });
                if (lens) lens.css({ width: settings.zoomWidth / rx, height: settings.zoomHeight / ry, left: x - settings.zoomWidth / rx / 2, top: y - settings.zoomHeight / ry / 2 });
            });
        });
    };
})(jQuery);
