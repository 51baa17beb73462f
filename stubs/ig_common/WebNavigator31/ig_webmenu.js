// Stand-in for the maker's client script of the DHTML menu (ig_webmenu.js), which can't be had.
// Only igmenu_initMenu and the handlers that RenderDhtmlMenu writes into the page, written from that markup:
// hovering an item shows its sub-menu (the table named by its igChildId) and leaving the menu hides it; a
// click goes to the item's igUrl or posts back "id:MenuClick" when click events are on; a check item flips
// its state and records "id:Chck=1<%;" or "=0" in the hidden field named by the menu's UniqueID, which
// UltraWebMenu.RaisePostDataChangedEvent reads, or posts back "id:Check"/"id:Uncheck" when check events are on.

var igmenu_menus = {};

function igmenu_initMenu(name) {
	var menu = {
		name: name,
		props: window["igmenu_" + name + "_Menu"],
		events: window["igmenu_" + name + "_Events"],
		open: [],
		timer: null
	};
	igmenu_menus[name] = menu;
	igmenu_fire(menu, 0, []);
	return menu;
}

// Calls the page's handler named for client event number index; true from it cancels the action.
function igmenu_fire(menu, index, args) {
	var handler = menu.events[index][0];
	if (handler && typeof window[handler] == "function")
		return window[handler].apply(window, [menu.name].concat(args)) == true;
	return false;
}

// The item (a row, or a top cell) that holds an element, and its menu.
function igmenu_itemOf(element) {
	while (element && element.getAttribute) {
		if (/^[^_]+(_\d+)+$/.test(element.id || ""))
			return element;
		element = element.parentNode;
	}
	return null;
}

function igmenu_menuOf(item) {
	return item ? igmenu_menus[item.id.substring(0, item.id.indexOf("_"))] : null;
}

// Hides the open sub-menus that are not the item's own chain.
function igmenu_closeTo(menu, item) {
	var keep = [];
	for (var i = 0; i < menu.open.length; i++) {
		var table = menu.open[i];
		var owner = table.id.substring(0, table.id.length - 1);
		if (item && (item.id == owner || item.id.indexOf(owner + "_") == 0))
			keep.push(table);
		else
			table.style.display = "none";
	}
	menu.open = keep;
}

function igmenu_show(menu, item) {
	var table = document.getElementById(item.getAttribute("igChildId"));
	if (!table || table.style.display != "none" || igmenu_fire(menu, 3, [item.id]))
		return;
	var box = item.getBoundingClientRect();
	var below = item.getAttribute("igTop") && menu.props[1] == 1;
	table.style.left = (window.pageXOffset + (below ? box.left : box.right)) + "px";
	table.style.top = (window.pageYOffset + (below ? box.bottom : box.top)) + "px";
	table.style.zIndex = 1000 + menu.open.length;
	table.style.display = "";
	menu.open.push(table);
}

function igmenu_mouseover(element, event) {
	var item = igmenu_itemOf(event.target || event.srcElement);
	var menu = igmenu_menuOf(item);
	if (!menu)
		return;
	clearTimeout(menu.timer);
	igmenu_closeTo(menu, item);
	if (item.getAttribute("igSep") || item.getAttribute("igDisabled"))
		return;
	igmenu_fire(menu, 4, [item.id]);
	if (item.getAttribute("igBase") == null)
		item.setAttribute("igBase", item.className);
	item.className = item.getAttribute("igHov") || menu.props[4] || item.className;
	if (item.getAttribute("ighovimage"))
		igmenu_swapImage(item, "ighovimage");
	if (item.getAttribute("igChildId"))
		igmenu_show(menu, item);
}

function igmenu_mouseout(element, event) {
	var item = igmenu_itemOf(event.target || event.srcElement);
	var menu = igmenu_menuOf(item);
	if (!menu)
		return;
	if (item.getAttribute("igBase") != null)
		item.className = item.getAttribute("igBase");
	if (item.getAttribute("ighovimage"))
		igmenu_swapImage(item, "ighovimage");
	clearTimeout(menu.timer);
	menu.timer = setTimeout(function () { igmenu_closeTo(menu, null); }, 500);
}

// Swaps an item's image with the one its attribute names.
function igmenu_swapImage(item, attribute) {
	var image = item.getElementsByTagName("img")[0];
	if (!image)
		return;
	var other = item.getAttribute(attribute);
	item.setAttribute(attribute, image.src);
	image.src = other;
}

function igmenu_mousedown(element, event) { }

function igmenu_mouseup(element, event) {
	var item = igmenu_itemOf(event.target || event.srcElement);
	var menu = igmenu_menuOf(item);
	if (!menu || item.getAttribute("igSep") || item.getAttribute("igDisabled"))
		return;
	if (item.getAttribute("igChk") != null) {
		var checked = item.getAttribute("igChk") != "1";
		if (igmenu_fire(menu, 1, [item.id, checked]))
			return;
		item.setAttribute("igChk", checked ? "1" : "0");
		var mark = item.querySelector("[igchkimg]");
		if (mark && mark.tagName == "IMG")
			mark.src = checked ? menu.props[15] : menu.props[16];
		else if (mark)
			mark.innerHTML = checked ? "a" : "";
		if (menu.events[1][1]) {
			__doPostBack(menu.props[0], item.id + (checked ? ":Check" : ":Uncheck"));
			return;
		}
		var field = document.getElementById(menu.props[0]);
		field.value += item.id + ":Chck=" + (checked ? "1" : "0") + "<%;";
		return;
	}
	if (item.getAttribute("igChildId") || igmenu_fire(menu, 2, [item.id]))
		return;
	var url = item.getAttribute("igUrl") || menu.props[25];
	var frame = item.getAttribute("igFrame") || menu.props[26];
	igmenu_closeTo(menu, null);
	if (url) {
		if (frame)
			window.open(url, frame);
		else
			location.href = url;
	}
	else if (menu.events[2][1])
		__doPostBack(menu.props[0], item.id + ":MenuClick");
}

function igmenu_selectStart() {
	return false;
}
