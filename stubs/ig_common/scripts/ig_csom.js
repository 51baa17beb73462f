// Stand-in for the maker's common client object model (ig_csom.js), which can't be had. Both controls
// register it on every page, but nothing the rendered pages run calls into it: it only has to load.
