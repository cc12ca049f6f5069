#!/usr/bin/env python3
"""Stand-in for the state's web service (SOAP 1.2: ArquivoCF for ECF, ArquivoNF_Mod1, ArquivoNF_Mod2).

Answers Enviar, Retificar and Consultar on 127.0.0.1 in the pipe-separated formats the program
parses. Each file received is stored under a new protocol number in the folder given; Consultar
computes the result from the stored file and the Autenticacao header. A file stays "in processing"
(status 105) for the number of seconds given; with 0 the first Consultar gives the result.

usage: sefaz.py PORT FOLDER [SECONDS_IN_PROCESSING]
"""
import hashlib
import json
import os
import sys
import threading
import time
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree
from xml.sax.saxutils import escape

NS = "https://www.nfp.sp.gov.br/ws"
SOAP12 = "http://www.w3.org/2003/05/soap-envelope"
FORMATO = "%d/%m/%Y %H:%M:%S"
trava = threading.Lock()


def local(tag):
    return tag.rsplit("}", 1)[-1]


def ler_pedido(corpo):
    """Returns (operation, parameters, header attributes) of a SOAP request."""
    envelope = ElementTree.fromstring(corpo)
    cabecalho = {}
    for elemento in envelope.iter():
        if local(elemento.tag) == "Autenticacao":
            cabecalho = {local(k): v for k, v in elemento.attrib.items()}
    corpo_soap = next(e for e in envelope if local(e.tag) == "Body")
    operacao = corpo_soap[0]
    parametros = {local(p.tag): (p.text or "") for p in operacao}
    return local(operacao.tag), parametros, cabecalho


def receber(pasta, servico, operacao, parametros, cabecalho):
    conteudo = parametros.get("ConteudoArquivo", "")
    if not cabecalho.get("Usuario") or not cabecalho.get("Senha"):
        return "999|Usuario ou senha nao informados"
    if not conteudo.strip():
        return "999|Arquivo vazio"
    agora = datetime.now()
    with trava:
        protocolo = "%012d" % (len(os.listdir(pasta)) + 1)
        registro = {
            "servico": servico,
            "normal": operacao == "Enviar",
            "arquivo": parametros.get("NomeArquivo", ""),
            "observacao": parametros.get("Observacoes", ""),
            "conteudo": conteudo,
            "cabecalho": cabecalho,
            "recebido": agora.timestamp(),
        }
        with open(os.path.join(pasta, protocolo + ".json"), "w", encoding="utf-8") as f:
            json.dump(registro, f)
    return "%s|%s|103|Arquivo recebido com sucesso" % (agora.strftime(FORMATO), protocolo)


def apurar(registro):
    """Counts records (non-empty lines whose first field is a number), rejects the rest."""
    aceitos, rejeitados, valor = 0, [], 0.0
    for n, linha in enumerate(registro["conteudo"].splitlines(), 1):
        if not linha.strip():
            continue
        campos = linha.split("|")
        if len(campos) > 1 and campos[0].strip().isdigit():
            aceitos += 1
            try:
                valor += float(campos[-1].strip().replace(",", "."))
            except ValueError:
                pass
        else:
            rejeitados.append("linha %d: %s" % (n, linha.strip()))
    return aceitos, rejeitados, valor


def consultar(pasta, servico, protocolo, segundos):
    caminho = os.path.join(pasta, protocolo.strip() + ".json")
    ecf = servico == "ecf"
    if not protocolo.strip().isdigit() or not os.path.exists(caminho):
        if ecf:
            return "999|Protocolo %s nao localizado" % protocolo
        return "%s|225|Protocolo nao localizado|" % protocolo
    with open(caminho, encoding="utf-8") as f:
        registro = json.load(f)
    cab = registro["cabecalho"]
    recebido = datetime.fromtimestamp(registro["recebido"])
    if time.time() - registro["recebido"] < segundos:
        if ecf:
            return "%s|105|Em processamento|0|%s|" % (protocolo, cab.get("CNPJ", ""))
        return "%s|105|Em processamento|%s|" % (protocolo, cab.get("CNPJ", ""))
    aceitos, rejeitados, valor = apurar(registro)
    conteudo = registro["conteudo"].encode("utf-8")
    if not rejeitados:
        status, mensagem = "104", "Lote processado"
    elif aceitos:
        status, mensagem = "124", "Lote processado com alertas"
    else:
        status, mensagem = ("120" if ecf else "106"), "Lote rejeitado"
    processado = datetime.now()
    campos_comuns = [
        cab.get("CNPJ", ""), "", cab.get("Usuario", ""),
        "Normal" if registro["normal"] else "Retificacao",
        registro["arquivo"], str(len(conteudo)), hashlib.md5(conteudo).hexdigest().upper(),
        registro["observacao"], recebido.strftime(FORMATO), processado.strftime(FORMATO),
        str(int((processado - recebido).total_seconds())),
    ]
    valor_texto = ("%.2f" % valor).replace(".", ",")
    if ecf:
        campos = [protocolo, status, mensagem, str(len(rejeitados))] + campos_comuns + [
            recebido.strftime("%m/%Y"), str(aceitos), valor_texto]
    else:
        total = aceitos + len(rejeitados)
        campos = [protocolo, status, mensagem] + campos_comuns + [
            recebido.strftime("%d/%m/%Y"), recebido.strftime("%d/%m/%Y"),
            str(total), str(aceitos), str(len(rejeitados)), valor_texto, valor_texto]
    resposta = "|".join(campos) + "|"
    if rejeitados:
        resposta += "ALERTA " + "; ".join(rejeitados)
    return resposta


class Atendente(BaseHTTPRequestHandler):
    def do_POST(self):
        corpo = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        servico = self.path.strip("/").split("/")[0].lower()
        try:
            operacao, parametros, cabecalho = ler_pedido(corpo)
        except (ElementTree.ParseError, StopIteration, IndexError):
            self.send_error(400)
            return
        if operacao in ("Enviar", "Retificar") and (operacao == "Enviar" or servico == "ecf"):
            resultado = receber(self.server.pasta, servico, operacao, parametros, cabecalho)
        elif operacao == "Consultar":
            resultado = consultar(self.server.pasta, servico, parametros.get("Protocolo", ""), self.server.segundos)
        else:
            self.send_error(404)
            return
        resposta = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
                    '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse></soap:Body></soap:Envelope>'
                    % (SOAP12, operacao, NS, operacao, escape(resultado), operacao, operacao)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/soap+xml; charset=utf-8")
        self.send_header("Content-Length", str(len(resposta)))
        self.end_headers()
        self.wfile.write(resposta)

    def log_message(self, formato, *args):
        pass


def main():
    porta, pasta = int(sys.argv[1]), sys.argv[2]
    os.makedirs(pasta, exist_ok=True)
    servidor = ThreadingHTTPServer(("127.0.0.1", porta), Atendente)
    servidor.pasta = pasta
    servidor.segundos = float(sys.argv[3]) if len(sys.argv) > 3 else 0
    servidor.serve_forever()


if __name__ == "__main__":
    main()
