#!/usr/bin/env python3
"""Makes the stand-in launch data that stubs/start.sh serves and the game folder it starts in.

    python3 stubs/make-data.py RUN_DIR BASE_URL CLIENT_EXE PREPARE_EXE

RUN_DIR/www        what the stand-in server serves: the launch data JSON (named by the file id
                   that ObserverConsumer appends to the base URL), the client, the game files zip
                   and the prepare program
RUN_DIR/game       the game folder: the launcher in launcher/ with Sprite.idx beside it, and
                   launcher32314, the file beside the launcher that names this folder
RUN_DIR/game25313data.zip
                   the client config text that Config reads: GZip with a length prefix, Base64,
                   AES-256-ECB with the MD5 key of the data's key, Base64
"""
import base64, gzip, hashlib, io, json, os, shutil, struct, subprocess, sys, zipfile

DATA_FILE_ID = "222771067942"
KEY = "stand-in-key"


def make_zip(path, files):
    with zipfile.ZipFile(path, "w") as archive:
        for name, text in files.items():
            archive.writestr(name, text)


def encrypt_config(text, key):
    raw = text.encode("utf-8")
    packed = struct.pack("<i", len(raw)) + gzip.compress(raw)
    inner = base64.b64encode(packed)
    digest = hashlib.md5(key.encode("ascii")).digest()
    aes_key = bytearray(32)
    aes_key[0:16] = digest
    aes_key[15:31] = digest
    cipher = subprocess.run(["openssl", "enc", "-aes-256-ecb", "-nosalt", "-K", aes_key.hex()],
                            input=inner, stdout=subprocess.PIPE, check=True).stdout
    return base64.b64encode(cipher).decode("ascii")


def main(run_dir, base_url, client_exe, prepare_exe):
    www = os.path.join(run_dir, "www")
    game = os.path.join(run_dir, "game")
    os.makedirs(www, exist_ok=True)
    os.makedirs(os.path.join(game, "launcher"), exist_ok=True)
    open(os.path.join(game, "launcher", "Sprite.idx"), "wb").close()
    open(os.path.join(game, "launcher32314"), "w").close()
    shutil.copy(client_exe, os.path.join(www, "GameClient.exe"))
    make_zip(os.path.join(www, "data.zip"), {"data/Sprite.spr": "sprites", "data/Map.idx": "maps"})
    shutil.copy(prepare_exe, os.path.join(www, "Prepare.exe"))
    with open(game + "25313data.zip", "w") as config:
        config.write(encrypt_config("[Options]\r\nScreen = 800 600\r\nSound = 1\r\n@", KEY))
    data = {
        "1": {"1": "launcher.pid"},
        "2": {"1": "1.0"},
        "3": [{
            "1": "SampleWorld",
            "3": {"1": "GameClient.exe", "2": base_url + "GameClient.exe", "3": "FILE"},
            "4": {"1": "Prepare.exe", "2": base_url + "Prepare.exe", "3": "FILE"},
            "5": [{"1": "Server1", "2": "127.0.0.1", "3": "7000"},
                  {"1": "BadPort", "2": "127.0.0.1", "3": "port"}],
            "6": {},
        }],
        "4": {"1": "data.zip", "2": base_url + "data.zip", "3": "ZIP"},
        "5": KEY,
        "7": os.path.getsize(os.path.join(www, "data.zip")),
    }
    with open(os.path.join(www, DATA_FILE_ID), "w") as out:
        json.dump(data, out, indent=1)


if __name__ == "__main__":
    main(*sys.argv[1:5])
