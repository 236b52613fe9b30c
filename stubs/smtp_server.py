# Stand-in for smtp.gmail.com, the mail server that ContactController.Mail and BookingController.Mail send through.
# Built on aiosmtpd: listens on 127.0.0.1:25, offers STARTTLS, accepts the login, and keeps each message
# as a file in the Maildir given (its new/ folder).
# Usage: /usr/bin/python3 smtp_server.py CERT KEY MAILDIR
import ssl
import sys
import threading

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

cert, key, maildir = sys.argv[1:4]
context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.load_cert_chain(cert, key)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.minimum_version = ssl.TLSVersion.TLSv1
Controller(Mailbox(maildir), hostname="127.0.0.1", port=25, tls_context=context, require_starttls=True,
           authenticator=lambda *args: AuthResult(success=True)).start()
threading.Event().wait()
