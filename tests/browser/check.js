// Drives the example site in Debian's Chromium (headless, through playwright-core): the DHTML tree and
// menu with BrowserTarget UpLevel, the down-level menu with DownLevel. Ends with "N passed, N failed".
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

	await check("the DHTML menu shows sub-menus on hover and a click posts back MenuItemClicked", async () => {
		await page.hover("#Menu1_1");
		expect(await page.isVisible("#Menu1_1M"), "File's sub-menu hidden");
		await page.hover("#Menu1_1_2");
		expect(await page.isVisible("#Menu1_1_2M"), "Open's sub-menu hidden");
		await postBack(page, () => page.click("#Menu1_1_2_1"));
		expect((await page.textContent("#Events")).includes("MenuItemClicked: Recent file"), "no MenuItemClicked");
	});

	await check("the down-level menu shows from its arrays and a click posts back MenuItemClicked", async () => {
		await postBack(page, () => page.selectOption("#Target", "DownLevel"));
		await page.hover("#HM_Array1 >> text=File");
		expect(await page.isVisible("#HM_Array1_1"), "File's sub-menu hidden");
		await postBack(page, () => page.click("#HM_Array1_1 >> text=New"));
		expect((await page.textContent("#Events")).includes("MenuItemClicked: New"), "no MenuItemClicked: New");
	});

	await browser.close();
	console.log(passed + " passed, " + failed + " failed");
	process.exit(failed == 0 ? 0 : 1);
})();
