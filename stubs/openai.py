#!/usr/bin/env python3
# Stand-in for OpenAI's chat service on 127.0.0.1:26637: POST /v1/chat/completions answers with the post paragraph
# (the user messages between the two "'" messages) that shares the most words with the question (the last one).
import json, re, time
from http.server import BaseHTTPRequestHandler, HTTPServer


def text(content):  # a message's content: a string, or a list of parts
    return content if isinstance(content, str) else "".join(part.get("text", "") for part in content)


def words(sentence):
    return set(re.findall(r"\w+", sentence.lower()))


class Chat(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/v1/chat/completions":
            return self.send_error(404)
        request = json.loads(self.rfile.read(int(self.headers["Content-Length"])))
        texts = [text(message["content"]) for message in request["messages"] if message["role"] == "user"]
        paragraphs = texts[texts.index("'") + 1:len(texts) - 1 - texts[::-1].index("'")]
        answer = max(paragraphs, key=lambda paragraph: len(words(paragraph) & words(texts[-1])), default="")
        body = json.dumps({"id": "chatcmpl-1", "object": "chat.completion", "created": int(time.time()),
                           "model": request["model"], "choices": [{"index": 0, "finish_reason": "stop",
                           "message": {"role": "assistant", "content": answer}}]}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", 26637), Chat).serve_forever()
