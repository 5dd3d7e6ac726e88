#!/usr/bin/env python3
"""Stand-in for the two outside services of the e-invoice tool (007), which cannot be reached here.

1. The e-invoice network service (Peppol access point of the tool's provider) that
   EInvoiceApiTool calls through EInvoiceUriBuilder / LookupUriBuilder:
     GET  /tormeto/api/v1.0/document/inbound/unread              unread documents of the caller
     GET  /tormeto/api/v1.0/document/inbound/<id>?payload=<bool> one document (payload=true marks it read)
     GET  /tormeto/api/v1.0/document/outbound/lookup/<scheme>:<id>
     GET  /tormeto/api/v1.0/document/outbound/lookup/participants/<number>
   Its state comes only from the requests it is sent:
     POST /tormeto/api/v1.0/participants   {"participant_ids": [...], "public_key": "<RSAKeyValue>...</RSAKeyValue>"}
          registers an end user and answers its user id (the value kept as PeppolAccessInfo);
     POST /tormeto/api/v1.0/document/outbound   body: a UBL invoice (XML); sender, receiver and document type
          are read from the XML and the document goes to the receiver's inbox.
   Calls of the inbound API carry "X-TORMETO-Authorization: AKEAuth-v1 <userId>:<signature>"; the signature
   (RSA PKCS#1 v1.5, SHA-256 over the caller's local time "yyyy-MM-dd HH:mm:ss") is checked against the
   registered public key, within five minutes.

2. The invoice-issuer lookup service (National Tax Agency publication Web-API, XML form, type=11) that
   InvoiceIssuerCoreTool calls:
     GET  /nta/1/num?id=&number=T...[,T...]&type=11&history=0   (the application id is not checked)
     GET  /nta/1/valid?id=&number=T...&type=11&day=yyyy-MM-dd
   Issuers are known only from requests:  POST /nta/1/register  {"registratedNumber": "T...", "name": ..., ...}

The code reaches this service through the settings of TORMETO.Acc.Journal.exe.Debug.config (accessPoint 2 =
this machine, localAccessPointUrl / invoiceIssuerApiUrl). Start: python3 stubs/einvoice_services.py [port]
(default port 18181, or EINVOICE_STUB_PORT).
"""
import base64
import datetime
import hashlib
import json
import os
import re
import sys
import threading
import uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs, unquote
from xml.sax.saxutils import escape

LOCK = threading.Lock()
USERS = {}        # user id -> {"participant_ids": [...], "public_key": (n, e) or None, "tenant_id": str}
DOCUMENTS = []    # dicts in Data's JSON form plus "_receiver"
ISSUERS = {}      # registration number -> announcement fields

CBC = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"
CAC = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
JST = datetime.timezone(datetime.timedelta(hours=9))


def now_text():
    t = datetime.datetime.now(JST)
    return t.strftime("%Y-%m-%dT%H:%M:%S.") + "%03d" % (t.microsecond // 1000) + "+09:00"


def error_body(status, message):
    return {"timestamp": now_text(), "error": status, "message": message}


# ---- RSA signature check (PKCS#1 v1.5, SHA-256) ----
SHA256_PREFIX = bytes.fromhex("3031300d060960864801650304020105000420")


def parse_rsa_xml(text):
    n = re.search(r"<Modulus>([^<]+)</Modulus>", text or "")
    e = re.search(r"<Exponent>([^<]+)</Exponent>", text or "")
    if not n or not e:
        return None
    return (int.from_bytes(base64.b64decode(n.group(1)), "big"), int.from_bytes(base64.b64decode(e.group(1)), "big"))


def verify(key, message, signature):
    n, e = key
    k = (n.bit_length() + 7) // 8
    digest = hashlib.sha256(message.encode("utf-8")).digest()
    t = SHA256_PREFIX + digest
    expected = b"\x00\x01" + b"\xff" * (k - len(t) - 3) + b"\x00" + t
    return pow(int.from_bytes(signature, "big"), e, n).to_bytes(k, "big") == expected


def authorize(headers):
    """Answers the caller's user entry, or an error text."""
    value = headers.get("X-TORMETO-Authorization", "")
    m = re.match(r"AKEAuth-v1 ([^:]+):(.+)$", value)
    if not m:
        return None, "authorization header missing"
    user = USERS.get(m.group(1))
    if user is None:
        return None, "unknown user"
    if user["public_key"] is not None:
        try:
            signature = base64.b64decode(m.group(2))
        except Exception:
            return None, "bad signature"
        base = datetime.datetime.now()
        for delta in range(-300, 301):
            stamp = (base + datetime.timedelta(seconds=delta)).strftime("%Y-%m-%d %H:%M:%S")
            if verify(user["public_key"], stamp, signature):
                return user, None
        return None, "signature does not match"
    return user, None


# ---- documents ----
def document_type(customization, profile):
    process = profile or ""
    self_billing = "selfbilling" in (customization or "") or "selfbilling" in process
    code = "389" if self_billing else "380"
    return {
        "id": hashlib.sha1((customization + "|" + process).encode("utf-8")).hexdigest()[:16],
        "code": code,
        "display_name": "Self-billing invoice" if self_billing else "Invoice",
        "documen_type_id": "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##" + (customization or ""),
        "process_id": process,
        "deprecated": "false",
    }


def endpoint(root, party):
    e = root.find("{%s}%s/{%s}Party/{%s}EndpointID" % (CAC, party, CAC, CBC))
    if e is None or not (e.text or "").strip():
        return None
    return "%s:%s" % (e.get("schemeID", ""), e.text.strip())


def receive_outbound(body):
    try:
        root = ET.fromstring(body)
    except ET.ParseError as ex:
        return 400, error_body("Bad Request", "not XML: %s" % ex)
    sender = endpoint(root, "AccountingSupplierParty")
    receiver = endpoint(root, "AccountingCustomerParty")
    if sender is None or receiver is None:
        return 400, error_body("Bad Request", "EndpointID of the supplier and the customer are required")
    with LOCK:
        if not any(receiver in u["participant_ids"] for u in USERS.values()):
            return 400, error_body("Bad Request", "receiver %s is not registered" % receiver)
        customization = (root.findtext("{%s}CustomizationID" % CBC) or "").strip()
        profile = (root.findtext("{%s}ProfileID" % CBC) or "").strip()
        doc = {
            "id": str(uuid.uuid4()),
            "is_read": False,
            "tenant_id": next(u["tenant_id"] for u in USERS.values() if receiver in u["participant_ids"]),
            "end_user_id": next(k for k, u in USERS.items() if receiver in u["participant_ids"]),
            "peppol_sender_id": sender,
            "peppol_receiver_id": receiver,
            "peppol_instance_id": str(uuid.uuid4()),
            "peppol_transsmission_id": str(uuid.uuid4()),
            "payload": base64.b64encode(body).decode("ascii"),  # the document in Base64, as Data.GetCovertedPayload reads it
            "delivered_time": now_text(),
            "document_type": document_type(customization, profile),
        }
        DOCUMENTS.append(doc)
    return 201, {"id": doc["id"]}


def public_doc(doc, with_payload):
    d = {k: v for k, v in doc.items() if not k.startswith("_")}
    if not with_payload:
        d["payload"] = None
    return d


# ---- participants ----
def doc_identifiers():
    return [
        {"scheme": "busdox-docid-qns",
         "identifier": "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:peppol:pint:billing-1@jp-1::2.1"},
        {"scheme": "busdox-docid-qns",
         "identifier": "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2::Invoice##urn:peppol:pint:selfbilling-1@jp-1::2.1"},
    ]


def participant(pid):
    return {"participant_id": pid, "document_type_identifiers": doc_identifiers()}


def register_user(body):
    try:
        req = json.loads(body.decode("utf-8"))
    except ValueError:
        return 400, error_body("Bad Request", "JSON body required")
    ids = [str(p).strip() for p in req.get("participant_ids", []) if str(p).strip()]
    if not ids or not all(re.match(r"^(0188|0221):", p) for p in ids):
        return 400, error_body("Bad Request", "participant_ids of scheme 0188 or 0221 are required")
    user_id = hashlib.sha256("|".join(sorted(ids)).encode("utf-8")).hexdigest()
    key = parse_rsa_xml(req.get("public_key"))
    with LOCK:
        USERS[user_id] = {"participant_ids": ids, "public_key": key, "tenant_id": req.get("tenant_id", "tenant-" + user_id[:8])}
    return 201, {"end_user_id": user_id, "participant_ids": ids}


# ---- invoice issuers (NTA) ----
ISSUER_FIELDS = ["registratedNumber", "process", "correct", "kind", "country", "latest", "registrationDate",
                 "updateDate", "disposalDate", "expireDate", "address", "addressPrefectureCode", "addressCityCode",
                 "addressRequest", "addressRequestPrefectureCode", "addressRequestCityCode", "kana", "name",
                 "addressInside", "addressInsidePrefectureCode", "addressInsideCityCode", "tradeName",
                 "popularName_previousName"]


def register_issuer(body):
    try:
        req = json.loads(body.decode("utf-8"))
    except ValueError:
        return 400, error_body("Bad Request", "JSON body required")
    number = str(req.get("registratedNumber", ""))
    if not re.match(r"^T\d{13}$", number):
        return 400, error_body("Bad Request", "registratedNumber must be T and 13 digits")
    entry = {f: str(req.get(f, "")) for f in ISSUER_FIELDS}
    entry.update({"process": entry["process"] or "01", "correct": entry["correct"] or "0",
                  "kind": entry["kind"] or "2", "country": entry["country"] or "1", "latest": "1",
                  "updateDate": datetime.date.today().isoformat()})
    with LOCK:
        ISSUERS[number] = entry
    return 201, {"registratedNumber": number}


def issuers_xml(numbers, day):
    found = []
    with LOCK:
        for n in numbers:
            e = ISSUERS.get(n)
            if e is None:
                continue
            if day:
                # valid: registered on the day and not disposed or expired before it
                if e["registrationDate"] and e["registrationDate"] > day:
                    continue
                if (e["disposalDate"] and e["disposalDate"] <= day) or (e["expireDate"] and e["expireDate"] <= day):
                    continue
            found.append(e)
    parts = ['<?xml version="1.0" encoding="UTF-8"?>', "<announcements>",
             "<lastUpdateDate>%s</lastUpdateDate>" % datetime.date.today().isoformat(),
             "<count>%d</count><divideNumber>1</divideNumber><divideSize>1</divideSize>" % len(found)]
    for i, e in enumerate(found, 1):
        parts.append("<announcement><sequenceNumber>%d</sequenceNumber>" % i)
        parts.extend("<%s>%s</%s>" % (f, escape(e[f]), f) for f in ISSUER_FIELDS)
        parts.append("</announcement>")
    parts.append("</announcements>")
    return "".join(parts)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("einvoice-stub: " + (fmt % args) + "\n")

    def send(self, status, body, content_type="application/json; charset=utf-8"):
        data = body if isinstance(body, bytes) else (json.dumps(body, ensure_ascii=False) if not isinstance(body, str) else body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        length = int(self.headers.get("Content-Length", "0") or 0)
        return self.rfile.read(length)

    def do_POST(self):
        path = urlparse(self.path).path
        if path == "/tormeto/api/v1.0/participants":
            self.send(*register_user(self.body()))
        elif path == "/tormeto/api/v1.0/document/outbound":
            self.send(*receive_outbound(self.body()))
        elif path == "/nta/1/register":
            self.send(*register_issuer(self.body()))
        else:
            self.send(404, error_body("Not Found", path))

    def do_GET(self):
        url = urlparse(self.path)
        path = unquote(url.path)
        query = parse_qs(url.query)
        inbound = "/tormeto/api/v1.0/document/inbound/"
        lookup = "/tormeto/api/v1.0/document/outbound/lookup/"
        if path.startswith(inbound):
            user, error = authorize(self.headers)
            if user is None:
                return self.send(401, error_body("Unauthorized", error))
            rest = path[len(inbound):]
            with LOCK:
                mine = [d for d in DOCUMENTS if d["peppol_receiver_id"] in user["participant_ids"]]
                if rest == "unread":
                    return self.send(200, [public_doc(d, False) for d in mine if not d["is_read"]])
                doc = next((d for d in mine if d["id"] == rest), None)
                if doc is None:
                    return self.send(404, error_body("Not Found", "document %s" % rest))
                with_payload = query.get("payload", ["false"])[0].lower() == "true"
                answer = public_doc(doc, with_payload)
                # fetching the payload reads the document; asking without it only looks at its state
                if with_payload:
                    doc["is_read"] = True
                return self.send(200, answer)
        if path.startswith(lookup + "participants/"):
            number = path[len(lookup + "participants/"):].replace("T", "")
            with LOCK:
                ids = [p for u in USERS.values() for p in u["participant_ids"] if p.replace("T", "").endswith(":" + number)]
            return self.send(200, {"participants": [participant(p) for p in ids]})
        if path.startswith(lookup):
            pid = path[len(lookup):]
            with LOCK:
                known = any(pid in u["participant_ids"] for u in USERS.values())
            if not known:
                return self.send(400, error_body("Bad Request", "participant %s not found" % pid))
            return self.send(200, participant(pid))
        if path in ("/nta/1/num", "/nta/1/valid"):
            numbers = [n for n in query.get("number", [""])[0].split(",") if n]
            if not numbers or not all(re.match(r"^T\d{13}$", n) for n in numbers):
                return self.send(400, "number: 登録番号の形式が正しくありません。", "text/plain; charset=utf-8")
            day = query.get("day", [""])[0] if path.endswith("valid") else ""
            return self.send(200, issuers_xml(numbers, day), "application/xml; charset=utf-8")
        self.send(404, error_body("Not Found", path))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else int(os.environ.get("EINVOICE_STUB_PORT", "18181"))
    server = ThreadingHTTPServer(("localhost", port), Handler)
    sys.stderr.write("einvoice-stub listening on %d\n" % port)
    server.serve_forever()


if __name__ == "__main__":
    main()
