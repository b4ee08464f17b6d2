# Stand-in for the postcode service that CepController calls (not the product's code): answers
# GET /web_cep.php?cep=...&formato=json from ceps.json beside this file.
# Start: python3 stubs/cep_service.py [port]   (port 0 picks a free one; the port is printed first)
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "ceps.json"), encoding="utf-8") as f:
    CEPS = json.load(f)
CAMPOS = ("uf", "cidade", "bairro", "tipo_logradouro", "logradouro")


class Cep(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path != "/web_cep.php":
            self.send_error(404)
            return
        achado = CEPS.get(parse_qs(url.query).get("cep", [""])[0])
        if achado:
            resposta = {"resultado": "1", "resultado_txt": "sucesso - cep completo"}
            resposta.update({c: achado.get(c, "") for c in CAMPOS})
        else:
            resposta = {"resultado": "0", "resultado_txt": "cep n\u00e3o encontrado"}
            resposta.update({c: "" for c in CAMPOS})
        corpo = json.dumps(resposta).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    servidor = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8085), Cep)
    print(servidor.server_address[1], flush=True)
    servidor.serve_forever()
