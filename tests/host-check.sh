#!/usr/bin/env bash
# Host check: starts example/run, requests the example page, makes postbacks, checks the answers (also in Chromium), stops the servers.
top=$(cd "$(dirname "$0")/.." && pwd)
port=${PORT:-8180}
url="http://127.0.0.1:$port/Default.aspx"
passed=0 failed=0
check() { if [ "$2" = 0 ]; then passed=$((passed + 1)); echo "ok: $1"; else failed=$((failed + 1)); echo "FAILED: $1"; fi; }

PORT=$port "$top/example/run" > /tmp/uwn-host-check.log 2>&1 &
server=$!
for _ in $(seq 120); do curl -sf -o /dev/null "$url" && break; sleep 1; done

page=$(curl -s "$url")
echo "$page" | grep -q "Apple" && echo "$page" | grep -q "Vegetables"
check "the page shows the declared nodes" $?

field() { echo "$page" | grep -o "id=\"$1\" value=\"[^\"]*\"" | sed 's/.*value="//; s/"$//'; }
post() { curl -s "$url" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" \
	--data-urlencode "Target=Auto" --data-urlencode "Tree1=" --data-urlencode "__EVENTTARGET=${2:-Tree1}" --data-urlencode "__EVENTARGUMENT=$1"; }
after=$(post "Tree1_1:Collapse")
echo "$after" | grep -q "Vegetables" && ! echo "$after" | grep -q "Apple"
check "a Collapse postback hides the node's children" $?

post "Tree1_1_2:Clicked" | grep -q "NodeClicked: Pear"
check "a click on a node's text posts back NodeClicked" $?

post "Menu1_1_2_1:MenuClick" Menu1 | grep -q "MenuItemClicked: Recent file"
check "a MenuClick postback names the menu item" $?

curl -sf -o /dev/null "http://127.0.0.1:$port/ig_common/WebNavigator31/ig_treePlus.gif"
check "the placeholder images are served" $?

# the client-script stand-ins in Debian's Chromium: the DHTML tree and menu, and the down-level menu
browser=$(node "$top/tests/browser/check.js" "$url" 2>&1)
echo "$browser"
last=$(echo "$browser" | tail -1)
case "$last" in
	*passed*failed) passed=$((passed + $(echo "$last" | sed -E 's/^([0-9]+) passed.*/\1/'))); failed=$((failed + $(echo "$last" | sed -E 's/.* ([0-9]+) failed$/\1/'))) ;;
	*) failed=$((failed + 1)) ;;
esac

kill -TERM $server; wait $server 2>/dev/null
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
