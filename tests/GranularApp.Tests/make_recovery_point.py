#!/usr/bin/env python3
"""Writes a sample recovery point for GranularRestore: DIR/SERVER1.sv2i and its volume image
C_Drive001.v2i (the RPAM stand-in reads an image as a zip: image.ini, then the volume's files)."""
import sys, os, zipfile
d = sys.argv[1] if len(sys.argv) > 1 else '.'
os.makedirs(d, exist_ok=True)
with zipfile.ZipFile(os.path.join(d, 'C_Drive001.v2i'), 'w') as z:
    z.writestr('image.ini', 'Machine=SERVER1\nTime=2020-05-01T10:00:00\nLabel=C:\\\nSerial=1234\nJob=job1\nPassword=\n')
    z.writestr('Docs/report.txt', 'quarterly figures')
    z.writestr('Docs/notes.txt', 'meeting notes')
with open(os.path.join(d, 'SERVER1.sv2i'), 'w') as f:
    f.write('<?xml version="1.0"?>\n<ArrayOfSystemRecoveryPointSDOInfo><SystemRecoveryPointSDOInfo>'
            '<ComputerName>SERVER1</ComputerName><VolumeList><SystemRecoveryPointVolumeInfo>'
            '<DriveLetter>C:</DriveLetter><ImageFile>C_Drive001.v2i</ImageFile>'
            '</SystemRecoveryPointVolumeInfo></VolumeList></SystemRecoveryPointSDOInfo></ArrayOfSystemRecoveryPointSDOInfo>\n')
print(os.path.join(d, 'SERVER1.sv2i'))

# --- Files and folders: SERVER2.sv2i, one encrypted volume E_Drive001.v2i (password "secret";
# image.ini holds its SHA-256 as the RPAM stand-in reads it).
import hashlib
with zipfile.ZipFile(os.path.join(d, 'E_Drive001.v2i'), 'w') as z:
    z.writestr('image.ini', 'Machine=SERVER2\nTime=2020-06-01T10:00:00\nLabel=E:\\\nSerial=5678\nJob=job2\nPassword='
               + hashlib.sha256(b'secret').hexdigest() + '\n')
    z.writestr('Private/plan.txt', 'five year plan')
with open(os.path.join(d, 'SERVER2.sv2i'), 'w') as f:
    f.write('<?xml version="1.0"?>\n<ArrayOfSystemRecoveryPointSDOInfo><SystemRecoveryPointSDOInfo>'
            '<ComputerName>SERVER2</ComputerName><VolumeList><SystemRecoveryPointVolumeInfo>'
            '<DriveLetter>E:</DriveLetter><ImageFile>E_Drive001.v2i</ImageFile>'
            '</SystemRecoveryPointVolumeInfo></VolumeList></SystemRecoveryPointSDOInfo></ArrayOfSystemRecoveryPointSDOInfo>\n')
