// Stand-in for the maker's client script of the DHTML tree (ig_webtree.js), which can't be had.
// Only the igtree_ functions and globals that RenderDhtmlTree writes into the page, written from that
// markup: a click on an expand image opens or closes the node, a click on the text selects it, a check box
// records Checked, an edit records Text. The record is the client-state XML that UltraWebTree.LoadPostData
// reads (<WebTree SelectedNode="..."><Nodes><id Expanded="true"/>...</Nodes></WebTree>), kept URL-encoded
// in the hidden field named by the tree's UniqueID. Where the rendered event flags ask, the form posts back,
// as a drop on a node does.

var igtree_trees = {};

function igtree_getElementById(id) {
	return document.getElementById(id);
}

// The props array, levels, client events and record of one tree.
function igtree_initTree(name) {
	var tree = {
		name: name,
		props: window["igtree_" + name + "_Tree"],
		events: window["igtree_" + name + "_Events"],
		selected: null,
		state: {},
		editing: null
	};
	igtree_trees[name] = tree;
	if (tree.props[21]) {
		var texts = document.getElementById("T_" + name).querySelectorAll("span[igTxt]");
		for (var i = 0; i < texts.length; i++)
			texts[i].draggable = true;
	}
	var selected = tree.props[15];
	if (selected && document.getElementById(selected))
		igtree_select(tree, document.getElementById(selected), false);
	igtree_fire(tree, 11, []);
	return tree;
}

// Calls the page's handler named for client event number index; true from it cancels the action.
function igtree_fire(tree, index, args) {
	var handler = tree.events[index][0];
	if (handler && typeof window[handler] == "function")
		return window[handler].apply(window, [tree.name].concat(args)) == true;
	return false;
}

function igtree_record(tree, id, attribute, value) {
	if (id) {
		if (!tree.state[id])
			tree.state[id] = {};
		tree.state[id][attribute] = value;
	}
	var xml = "<WebTree" + (tree.selectionChanged ? " SelectedNode=\"" + tree.selected.id + "\"" : "") + "><Nodes>";
	for (var node in tree.state) {
		xml += "<" + node;
		for (var a in tree.state[node])
			xml += " " + a + "=\"" + encodeURIComponent(tree.state[node][a]) + "\"";
		xml += "/>";
	}
	document.getElementById(tree.props[0]).value = encodeURIComponent(xml + "</Nodes></WebTree>");
}

// Posts the form back; with an argument, as the tree's own postback event.
function igtree_postback(tree, argument) {
	__doPostBack(argument ? tree.props[0] : "", argument || "");
}

// The node div that holds an element of the tree.
function igtree_nodeOf(element, name) {
	while (element && element.id != "T_" + name) {
		if (element.getAttribute && element.getAttribute("igLevel") != null)
			return element;
		element = element.parentNode;
	}
	return null;
}

function igtree_textOf(node) {
	for (var child = node.firstChild; child; child = child.nextSibling)
		if (child.getAttribute && child.getAttribute("igTxt"))
			return child;
	return null;
}

function igtree_toggle(tree, node, image) {
	var children = document.getElementById(node.id + "_c");
	var expand = !children || children.style.display == "none";
	if (!children) {
		if (tree.props[10] == 1 && tree.events[17][1])
			igtree_postback(tree, node.id + ":DemandLoad");
		else if (tree.props[10] == 2) {
			igtree_record(tree, node.id, "Expanded", "true");
			igtree_postback(tree);
		}
		return;
	}
	if (igtree_fire(tree, expand ? 16 : 15, [node.id]))
		return;
	if (expand && tree.props[9]) {
		var siblings = node.parentNode.childNodes;
		for (var i = 0; i < siblings.length; i++) {
			var other = siblings[i];
			if (other != node && other.getAttribute && other.getAttribute("igChd") && document.getElementById(other.id + "_c")
				&& document.getElementById(other.id + "_c").style.display != "none")
				igtree_toggle(tree, other, igtree_expandImageOf(other));
		}
	}
	children.style.display = expand ? "" : "none";
	if (image) {
		if (tree.props[8])
			image.src = expand ? image.src.replace("plus", "minus") : image.src.replace("minus", "plus");
		else
			image.src = expand ? tree.props[4] : tree.props[3];
	}
	igtree_record(tree, node.id, "Expanded", expand ? "true" : "false");
	if (tree.events[expand ? 16 : 15][1])
		igtree_postback(tree);
}

function igtree_expandImageOf(node) {
	for (var child = node.firstChild; child; child = child.nextSibling)
		if (child.getAttribute && child.getAttribute("imgType") == "exp")
			return child;
	return null;
}

// The class a node's text has when it is neither hovered nor selected; none for the node written selected.
function igtree_baseClass(tree, text) {
	if (text.getAttribute("igClass") == null)
		text.setAttribute("igClass", text.className == tree.props[1] ? "" : text.className);
	return text.getAttribute("igClass");
}

function igtree_select(tree, node, changed) {
	if (tree.selected)
		igtree_textOf(tree.selected).className = igtree_baseClass(tree, igtree_textOf(tree.selected));
	var text = igtree_textOf(node);
	igtree_baseClass(tree, text);
	text.className = text.getAttribute("HiliteClass") || tree.props[1];
	tree.selected = node;
	if (changed) {
		tree.selectionChanged = true;
		igtree_record(tree);
	}
}

function igtree_nodeclick(event, name) {
	var tree = igtree_trees[name];
	var target = event.target || event.srcElement;
	var node = igtree_nodeOf(target, name);
	if (!tree || !node || !tree.props[18])
		return;
	if (target.getAttribute("imgType") == "exp") {
		igtree_toggle(tree, node, target);
		return;
	}
	var text = igtree_textOf(node);
	if (text.getAttribute("igDisabled"))
		return;
	if (target.getAttribute("igchk")) {
		if (igtree_fire(tree, 8, [node.id, target.checked])) {
			target.checked = !target.checked;
			return;
		}
		igtree_record(tree, node.id, "Checked", target.checked ? "true" : "false");
		if (tree.events[8][1])
			igtree_postback(tree);
		return;
	}
	if (igtree_fire(tree, 14, [node.id]))
		return;
	if (tree.props[5] && tree.selected != node) {
		if (igtree_fire(tree, 6, [node.id]))
			return;
		igtree_select(tree, node, true);
		igtree_fire(tree, 2, [node.id]);
	}
	var url = text.getAttribute("igUrl") || tree.props[19];
	var frame = text.getAttribute("igFrame") || tree.props[20];
	if (url && !tree.props[11]) {
		if (frame)
			window.open(url, frame);
		else
			location.href = url;
	}
	else if (tree.events[14][1])
		igtree_postback(tree, node.id + ":Clicked");
	else if (tree.events[2][1])
		igtree_postback(tree);
}

function igtree_dblclick(event, name) {
	var tree = igtree_trees[name];
	var node = igtree_nodeOf(event.target || event.srcElement, name);
	if (!tree || !node || !tree.props[6] || igtree_fire(tree, 4, [node.id]))
		return;
	var text = igtree_textOf(node);
	var box = document.getElementById(name + "_tb");
	box.style.left = text.offsetLeft + "px";
	box.style.top = text.offsetTop + "px";
	box.style.display = "";
	box.value = text.innerText;
	tree.editing = node;
	box.focus();
	igtree_fire(tree, 0, [node.id]);
}

// Ends the edit that is open, keeping the new text unless accept is false.
function igtree_endedit(accept) {
	for (var name in igtree_trees) {
		var tree = igtree_trees[name];
		var node = tree.editing;
		if (!node)
			continue;
		var box = document.getElementById(name + "_tb");
		tree.editing = null;
		box.style.display = "none";
		var text = igtree_textOf(node);
		if (accept && box.value != text.innerText && !igtree_fire(tree, 5, [node.id, box.value])) {
			text.innerText = box.value;
			igtree_record(tree, node.id, "Text", box.value);
			igtree_fire(tree, 1, [node.id]);
			if (tree.events[1][1])
				igtree_postback(tree);
		}
	}
}

function igtree_editKeyDown(event, name) {
	if (event.keyCode != 13 && event.keyCode != 27)
		return;
	event.preventDefault();
	igtree_endedit(event.keyCode == 13);
}

function igtree_hover(event, name, on) {
	var tree = igtree_trees[name];
	var target = event.target || event.srcElement;
	if (!tree || !target.getAttribute || !target.getAttribute("igTxt") || target.getAttribute("igDisabled"))
		return;
	var hover = target.getAttribute("HoverClass") || tree.props[2];
	if (hover && igtree_nodeOf(target, name) != tree.selected)
		target.className = on ? hover : igtree_baseClass(tree, target);
}

function igtree_mouseover(event, name) {
	igtree_hover(event, name, true);
}

function igtree_mouseout(event, name) {
	igtree_hover(event, name, false);
}

function igtree_onscroll(name) {
	var tree = igtree_trees[name];
	if (tree)
		tree.props[17] = document.getElementById("T_" + name).scrollTop;
}

// The CSS rule of a style class, for scripts that change it on the client.
function igtree_istyle(key) {
	for (var s = 0; s < document.styleSheets.length; s++) {
		var rules = document.styleSheets[s].cssRules || [];
		for (var r = 0; r < rules.length; r++)
			if (rules[r].selectorText == "." + key)
				return rules[r].style;
	}
	return null;
}

function igtree_keydown(event, name) { }
function igtree_keyup(event, name) { }
function igtree_contextmenu(event, name) { }
function igtree_selectStart() { }
function igtree_editKeyUp(event, name) { }
function igtree_editClickHandler() { }

// Drag and drop: the node dragged from a tree with AllowDrag, dropped on a node of a tree with AllowDrop.
var igtree_dragged = null;

// The node under the pointer, unless the page's handler for client event number index cancels.
function igtree_dragEvent(event, name, index, args) {
	var node = igtree_nodeOf(event.target || event.srcElement, name);
	if (!node || !igtree_dragged || igtree_fire(igtree_trees[name], index, [node.id].concat(args || [])))
		return null;
	return node;
}

function igtree_dragstart(event, name) {
	var node = igtree_nodeOf(event.target || event.srcElement, name);
	if (!node || igtree_fire(igtree_trees[name], 23, [node.id])) {
		event.preventDefault();
		return;
	}
	igtree_dragged = { tree: name, node: node.id };
	event.dataTransfer.setData("text", node.id);
}

function igtree_drag(event, name) { igtree_dragEvent(event, name, 18); }
function igtree_dragend(event, name) {
	igtree_dragEvent(event, name, 19);
	igtree_dragged = null;
}
// A node that takes the drop says so by cancelling dragenter and dragover.
function igtree_dragenter(event, name) {
	if (igtree_dragEvent(event, name, 20))
		event.preventDefault();
}
function igtree_dragover(event, name) {
	if (igtree_dragEvent(event, name, 22))
		event.preventDefault();
}
function igtree_dragleave(event, name) { igtree_dragEvent(event, name, 21); }

// Posts <target id>:Dropped:<source tree>:<dragged id>, which UltraWebTree.RaisePostBackEvent reads.
function igtree_drop(event, name) {
	event.preventDefault();
	var source = igtree_dragged;
	var node = igtree_dragEvent(event, name, 24, source && [source.tree, source.node]);
	if (node && igtree_trees[name].events[24][1])
		igtree_postback(igtree_trees[name], node.id + ":Dropped:" + source.tree + ":" + source.node);
}
