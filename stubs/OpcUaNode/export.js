"use strict";
// Part of the stand-in for the export client library (ELREVIA.OpcUaNodeSetExportClient): the OPC UA
// work of OpcUaNodeSetExportClient.cs, done with node-opcua.
//   node export.js test <url> <applicationName> <applicationUri>
//   node export.js export <url> <applicationName> <applicationUri> <namespace> <destinationFilePath>
// Its own progress lines go to stdout; a failure ends with a line "error: <reason>" and exit code 1.
const write = (line) => process.stdout.write(`${line}\n`);
for (const level of ["log", "info", "warn", "error", "debug"]) {
    console[level] = () => {}; // the library's own log output
}
const fs = require("fs");
const { OPCUAClient, AttributeIds, BrowseDirection, NodeClass, NodeId, browseAll } = require("node-opcua-client");

const [command, url, applicationName, applicationUri, nameSpace, destinationFilePath] = process.argv.slice(2);
const BATCH = 100;

async function withSession(work) {
    const client = OPCUAClient.create({
        applicationName,
        applicationUri,
        endpointMustExist: false,
        connectionStrategy: { maxRetry: 0, initialDelay: 100, maxDelay: 200 }
    });
    await client.connect(url);
    try {
        const session = await client.createSession();
        try {
            return await work(session);
        } finally {
            await session.close();
        }
    } finally {
        await client.disconnect();
    }
}

const escape = (text) => String(text).replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;").replace(/"/g, "&quot;");

async function exportNodeSet(session) {
    write("Reading the namespace array");
    const serverUris = (await session.read({ nodeId: "i=2255", attributeId: AttributeIds.Value })).value.value || [];
    const index = serverUris.indexOf(nameSpace);
    if (index < 0) {
        throw new Error(`The server has no namespace ${nameSpace}`);
    }

    // The file's namespace table: the exported namespace is 1, others follow as they are met.
    const fileUris = [nameSpace];
    const fileIndex = (i) => (i === 0 ? 0 : fileUris.indexOf(serverUris[i]) + 1 || fileUris.push(serverUris[i]));
    const id = (nodeId) => {
        const plain = new NodeId(nodeId.identifierType, nodeId.value, 0).toString().replace(/^ns=0;/, "");
        const i = fileIndex(nodeId.namespace);
        return i ? `ns=${i};${plain}` : plain;
    };

    write("Browsing the address space");
    const seen = new Set(["i=84"]);
    const kept = [];
    let level = ["i=84"];
    while (level.length) {
        const next = [];
        for (let i = 0; i < level.length; i += BATCH) {
            const results = await browseAll(session, level.slice(i, i + BATCH).map((nodeId) => ({
                nodeId,
                browseDirection: BrowseDirection.Forward,
                referenceTypeId: "HierarchicalReferences",
                includeSubtypes: true,
                resultMask: 0x3f
            })));
            for (const reference of results.flatMap((result) => result.references || [])) {
                const target = new NodeId(reference.nodeId.identifierType, reference.nodeId.value, reference.nodeId.namespace);
                const key = target.toString();
                if (reference.nodeId.serverIndex || seen.has(key)) {
                    continue;
                }
                seen.add(key);
                next.push(target);
                if (target.namespace === index) {
                    kept.push(target);
                }
            }
        }
        write(`Browsed ${seen.size} nodes, ${kept.length} of them in ${nameSpace}`);
        level = next;
    }

    write(`Reading ${kept.length} nodes`);
    const attributes = [AttributeIds.NodeClass, AttributeIds.BrowseName, AttributeIds.DisplayName, AttributeIds.DataType, AttributeIds.ValueRank];
    const nodes = [];
    for (let i = 0; i < kept.length; i += BATCH) {
        const batch = kept.slice(i, i + BATCH);
        const values = await session.read(batch.flatMap((nodeId) => attributes.map((attributeId) => ({ nodeId, attributeId }))));
        const references = await browseAll(session, batch.map((nodeId) => ({ nodeId, browseDirection: BrowseDirection.Both, includeSubtypes: true, resultMask: 0x3f })));
        batch.forEach((nodeId, n) => {
            const [nodeClass, browseName, displayName, dataType, valueRank] = values.slice(n * attributes.length, (n + 1) * attributes.length).map((dataValue) => dataValue.value.value);
            nodes.push({ nodeId, nodeClass, browseName, displayName, dataType, valueRank, references: references[n].references || [] });
        });
    }

    // Types first, so that a loader meets each type before its instances.
    nodes.sort((a, b) => b.nodeClass - a.nodeClass);
    const body = nodes.map((node) => {
        const nameIndex = fileIndex(node.browseName.namespaceIndex);
        const variable = node.nodeClass === NodeClass.Variable || node.nodeClass === NodeClass.VariableType;
        const typeAttributes = variable ? ` DataType="${escape(id(node.dataType))}" ValueRank="${node.valueRank}"` : "";
        const references = node.references.map((reference) =>
            `      <Reference ReferenceType="${escape(id(reference.referenceTypeId))}"${reference.isForward ? "" : " IsForward=\"false\""}>${escape(id(reference.nodeId))}</Reference>`);
        return [
            `  <UA${NodeClass[node.nodeClass]} NodeId="${escape(id(node.nodeId))}" BrowseName="${escape((nameIndex ? `${nameIndex}:` : "") + node.browseName.name)}"${typeAttributes}>`,
            `    <DisplayName>${escape(node.displayName.text || "")}</DisplayName>`,
            "    <References>", ...references, "    </References>",
            `  </UA${NodeClass[node.nodeClass]}>`
        ].join("\n");
    });

    write(`Writing ${destinationFilePath}`);
    fs.writeFileSync(destinationFilePath, [
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>",
        "<UANodeSet xmlns=\"http://opcfoundation.org/UA/2011/03/UANodeSet.xsd\">",
        "  <NamespaceUris>", ...fileUris.map((uri) => `    <Uri>${escape(uri)}</Uri>`), "  </NamespaceUris>",
        ...body,
        "</UANodeSet>", ""
    ].join("\n"));
    write(`Exported ${nodes.length} nodes`);
}

withSession(command === "export" ? exportNodeSet : async () => {})
    .then(() => process.exit(0))
    .catch((error) => {
        write(`error: ${error.message.split("\n")[0]}`);
        process.exit(1);
    });
