// Stand-in for HM_Loader.js, the third-party script of the down-level menu, which can't be had.
// It loads the HM_Arrays.js that RenderDownLevelMenu writes into the application folder and shows the menu
// from those arrays: HM_Array1 holds the menu's settings (width, left, top, colours, whether the top is
// permanent and horizontal) and its top items as [text, link, ...]; HM_Array1_2 holds the sub-menu of the
// second top item, and so on. Sub-menus open on hover; each item is a link to its address.

document.write('<script src="HM_Arrays.js?' + new Date().getTime() + '"><\/script>');

var HM_open = [];

function HM_menu(name, level) {
	var array = window[name];
	var settings = window.HM_Array1[0];
	var menu = document.createElement("div");
	menu.id = name;
	menu.style.cssText = "position:absolute;z-index:" + (1000 + level) + ";border:1px solid " + settings[7]
		+ ";background:" + settings[5] + ";font:9pt sans-serif;" + (level == 1 && settings[9] ? "" : "display:none;");
	var horizontal = level == 1 && settings[10];
	for (var i = 1; i < array.length; i++) {
		var link = document.createElement("a");
		link.href = array[i][1] || "#";
		link.innerHTML = array[i][0];
		link.style.cssText = "display:" + (horizontal ? "inline-block" : "block") + ";padding:2px 8px;text-decoration:none;color:" + settings[3]
			+ ";min-width:" + (horizontal ? 0 : settings[0]) + "px;";
		link.onmouseover = HM_over(name + "_" + i, level, settings);
		link.onmouseout = function () { this.style.background = ""; this.style.color = settings[3]; };
		menu.appendChild(link);
	}
	document.body.appendChild(menu);
	return menu;
}

// Shows the sub-menu of an item next to it (below a horizontal top) and hides the deeper ones.
function HM_over(child, level, settings) {
	return function () {
		this.style.background = settings[6];
		this.style.color = settings[4];
		while (HM_open.length >= level)
			HM_open.pop().style.display = "none";
		var sub = document.getElementById(child);
		if (!sub)
			return;
		var box = this.getBoundingClientRect();
		var below = level == 1 && settings[10];
		sub.style.left = (window.pageXOffset + (below ? box.left : box.right)) + "px";
		sub.style.top = (window.pageYOffset + (below ? box.bottom : box.top)) + "px";
		sub.style.display = "";
		HM_open.push(sub);
	};
}

window.addEventListener("load", function () {
	if (!window.HM_Array1)
		return;
	var top = HM_menu("HM_Array1", 1);
	top.style.left = HM_Array1[0][1] + "px";
	top.style.top = HM_Array1[0][2] + "px";
	for (var name in window)
		if (/^HM_Array1_[\d_]+$/.test(name))
			HM_menu(name, name.split("_").length - 1);
	document.addEventListener("click", function () {
		while (HM_open.length)
			HM_open.pop().style.display = "none";
	});
});
