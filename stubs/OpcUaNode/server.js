"use strict";
// Stand-in for the OPC UA server of the controller (a device): serves the standard nodeset and the
// NodeSet2 files named on the command line, on this machine only (127.0.0.1), without security.
//   node server.js <port> [NodeSet2 file ...]
// Prints "listening on <url>" once it accepts connections.
const path = require("path");
const { OPCUAServer } = require("node-opcua-server");
const { nodesets } = require("node-opcua-nodesets");

const [port, ...files] = process.argv.slice(2);

(async () => {
    const server = new OPCUAServer({
        port: Number(port),
        host: "127.0.0.1",
        hostname: "127.0.0.1",
        nodeset_filename: [nodesets.standard, ...files.map((file) => path.resolve(file))],
        allowAnonymous: true
    });
    await server.start();
    process.stdout.write(`listening on ${server.getEndpointUrl()}\n`);
})().catch((error) => {
    process.stderr.write(`${error.message}\n`);
    process.exit(1);
});
