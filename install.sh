#!/usr/bin/env bash
# Plays the installer's part for Fence's LocalDB: puts the data file (the seed rows of 004_Fence/data/DraroVia.xml,
# encrypted as LocalDB reads it) into FOLDER and sets the registry value that names it
# (HKLM\SOFTWARE\IXSAVAN\DraroviaPro2 "DB", kept by Mono's registry emulation).
# Usage: install.sh FOLDER SERVER_HOST   (SERVER_HOST: the gate server's address, e.g. http://127.0.0.1:18765/)
set -e
cd "$(dirname "$0")"
folder=$(realpath -m "$1")
mkdir -p "$folder"
hex() { grep -oP "$1 = @\"\K[^\"]+" 004_Fence/src/Engine/Modules/LocalDB.cs | base64 -d | od -An -tx1 | tr -d ' \n'; }
sed "/<name>ServerHost<\/name>/{n;s|<value />|<value>$2</value>|}" 004_Fence/data/DraroVia.xml \
	| openssl enc -des-ede3-cbc -K "$(hex DB_KEY)" -iv "$(hex DB_VECTOR)" -out "$folder/DraroVia.dat"
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_LOCAL_MACHINE\\SOFTWARE\\IXSAVAN\\DraroviaPro2\", \"DB\", \"$folder/DraroVia.dat\");"
