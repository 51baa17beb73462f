// Drives the example site in Debian's Chromium (headless, through playwright-core): the down-level tree that
// Auto picks, the DHTML trees and menu with BrowserTarget UpLevel, the down-level menu with DownLevel.
// Ends with "N passed, N failed".
const { chromium } = require("playwright-core");

const url = process.argv[2];
let passed = 0, failed = 0;

async function check(name, test) {
	try {
		await test();
		passed++;
		console.log("ok: " + name);
	} catch (e) {
		failed++;
		console.log("FAILED: " + name + ": " + e.message.split("\n")[0]);
	}
}

function expect(condition, message) {
	if (!condition)
		throw new Error(message);
}

// Runs an action that posts the page back, and waits for the new page.
async function postBack(page, action) {
	await Promise.all([page.waitForNavigation(), action()]);
}

(async () => {
	const browser = await chromium.launch({
		executablePath: "/usr/bin/chromium",
		args: ["--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run", "--disable-background-networking",
			"--disable-component-update", "--disable-sync"]
	});
	const page = await browser.newPage();
	await page.goto(url);

	await check("with BrowserTarget Auto, a tick on the down-level tree's check box posts NodeChecked and stays", async () => {
		await postBack(page, () => page.click("input[onclick*='Tree1_1_1:Checked']"));
		expect((await page.textContent("#Events")).includes("NodeChecked: Apple"), "no NodeChecked: Apple");
		expect(await page.isChecked("input[onclick*='Tree1_1_1:Unchecked']"), "Apple's check box is not ticked");
	});

	await postBack(page, () => page.selectOption("#Target", "UpLevel"));

	await check("a click on a DHTML node's expand image closes and opens it", async () => {
		await postBack(page, () => page.click("#Tree1_1 img[imgType=exp]"));
		expect(!(await page.isVisible("#Tree1_1_1")), "Apple still shows after the collapse");
		expect((await page.textContent("#Events")).includes("NodeCollapsed: Fruit"), "no NodeCollapsed");
		await postBack(page, () => page.click("#Tree1_1 img[imgType=exp]"));
		expect(await page.isVisible("#Tree1_1_1"), "Apple hidden after the expand");
	});

	await check("a click on a DHTML node's text posts back NodeClicked", async () => {
		await postBack(page, () => page.click("#Tree1_1_2 span[igTxt]"));
		expect((await page.textContent("#Events")).includes("NodeClicked: Pear"), "no NodeClicked: Pear");
	});

	await check("Enter in the node edit box posts nothing; the next postback carries the new text", async () => {
		await page.dispatchEvent("#Tree1_1_2 > span[igTxt]", "dblclick");
		await page.fill("#Tree1_tb", "Nashi");
		await page.evaluate(() => window.addEventListener("keydown", e => window.enterKept = e.defaultPrevented));
		await page.press("#Tree1_tb", "Enter");
		expect(await page.evaluate(() => window.enterKept), "Enter is left to submit the form");
		expect(await page.isHidden("#Tree1_tb"), "the edit box stays open");
		await postBack(page, () => page.click("#Tree1_1_1 > span[igTxt]"));
		expect((await page.textContent("#Events")).includes("NodeChanged: Nashi"), "no NodeChanged: Nashi");
	});

	await check("a node dragged from the AllowDrag tree onto a node of the AllowDrop tree posts NodeDropped", async () => {
		await postBack(page, () => page.dragAndDrop("#Tree2_2 > span[igTxt]", "#Tree1_2 > span[igTxt]"));
		expect((await page.textContent("#Events")).includes("NodeDropped(Tree2 Tree2_2): Vegetables"), "no NodeDropped from Tree2_2 on Vegetables");
	});

	await check("the DHTML menu shows sub-menus on hover and a click posts back MenuItemClicked", async () => {
		await page.hover("#Menu1_1");
		expect(await page.isVisible("#Menu1_1M"), "File's sub-menu hidden");
		await page.hover("#Menu1_1_2");
		expect(await page.isVisible("#Menu1_1_2M"), "Open's sub-menu hidden");
		await postBack(page, () => page.click("#Menu1_1_2_1"));
		expect((await page.textContent("#Events")).includes("MenuItemClicked: Recent file"), "no MenuItemClicked");
	});

	await check("the down-level menu shows its sub-menus from its arrays and a click posts back MenuItemClicked", async () => {
		await postBack(page, () => page.selectOption("#Target", "DownLevel"));
		await page.hover("#HM_Array1 >> text=File");
		expect(await page.isVisible("#HM_Array1_1"), "File's sub-menu hidden");
		await page.hover("#HM_Array1_1 >> text=Export");
		expect(await page.isVisible("#HM_Array1_1_4"), "the sub-menu of Export, after the separator, hidden");
		await postBack(page, () => page.click("#HM_Array1_1 >> text=New"));
		expect((await page.textContent("#Events")).includes("MenuItemClicked: New"), "no MenuItemClicked: New");
	});

	await browser.close();
	console.log(passed + " passed, " + failed + " failed");
	process.exit(failed == 0 ? 0 : 1);
})();
