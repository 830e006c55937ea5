#!/usr/bin/env python3
"""Writes a sample recovery point for GranularRestore: DIR/SERVER1.sv2i and its volume image
C_Drive001.v2i (the RPAM stand-in reads an image as a zip: image.ini, then the volume's files)."""
import sys, os, zipfile
out_dir = sys.argv[1] if len(sys.argv) > 1 else '.'
os.makedirs(out_dir, exist_ok=True)
with zipfile.ZipFile(os.path.join(out_dir, 'C_Drive001.v2i'), 'w') as z:
    z.writestr('image.ini', 'Machine=SERVER1\nTime=2020-05-01T10:00:00\nLabel=C:\\\nSerial=1234\nJob=job1\nFileSystem=NTFS\nPassword=\n')
    z.writestr('Docs/report.txt', 'quarterly figures')
    z.writestr('Docs/notes.txt', 'meeting notes')
VOLUMES = []  # further volumes of SERVER1 (<SystemRecoveryPointVolumeInfo> elements), added by the blocks below

# --- Exchange mail: volume F: with the mail store (an XML file, the format of stubs/ShimEngine) and
# the Exchange information file (EIF) in its "Backup Information" folder. The EIF's volume list
# names every volume by serial number, C: included, since images are matched to it.
with zipfile.ZipFile(os.path.join(out_dir, 'F_Drive001.v2i'), 'w') as z:
    z.writestr('image.ini', 'Machine=SERVER1\nTime=2020-05-01T10:00:00\nLabel=F:\\\nSerial=5678\nJob=job1\nFileSystem=NTFS\nPassword=\n')
    z.writestr('Exchsrvr/mdbdata/priv1.edb',
               "<store><mailbox user='jdoe' name='John Doe' lastLogon='2020-04-30T08:00:00'>"
               "<folder name='Inbox'><message from='ann@example.com' to='jdoe@example.com' subject='Budget' "
               "received='2020-04-29T09:00:00'><html>&lt;p&gt;the numbers&lt;/p&gt;</html></message></folder>"
               "</mailbox></store>")
    z.writestr('Backup Information/ExchangeInfo.xml',
               '<?xml version="1.0"?>\n<ExchangeInfo><_ssrPlatform>Gardetec System Recovery</_ssrPlatform>'
               '<_binaryPath>F:\\Exchsrvr\\bin\\</_binaryPath><_exchangeVersion>14.3.123.4</_exchangeVersion><_eifVersion>1</_eifVersion>'
               '<_storageGroups><StorageGroup><_caption>First Storage Group</_caption><_logPath>F:\\Exchsrvr\\mdbdata</_logPath>'
               '<_logPrefix>E00</_logPrefix><_messageStores><MessageStore><_caption>Mailbox Store</_caption>'
               '<_filename>F:\\Exchsrvr\\mdbdata\\priv1.edb</_filename></MessageStore></_messageStores></StorageGroup></_storageGroups>'
               '<_volumeList><VolumeInfo><_volumeName>C:\\</_volumeName><_serialNumber>1234</_serialNumber><_mountPoints><MountPoint><_path>C:\\</_path></MountPoint></_mountPoints></VolumeInfo>'
               '<VolumeInfo><_volumeName>E:\\</_volumeName><_serialNumber>1235</_serialNumber><_mountPoints><MountPoint><_path>E:\\</_path></MountPoint></_mountPoints></VolumeInfo>'
               '<VolumeInfo><_volumeName>F:\\</_volumeName><_serialNumber>5678</_serialNumber><_mountPoints><MountPoint><_path>F:\\</_path></MountPoint></_mountPoints></VolumeInfo></_volumeList></ExchangeInfo>\n')
VOLUMES.append('<SystemRecoveryPointVolumeInfo><DriveLetter>F:</DriveLetter><ImageFile>F_Drive001.v2i</ImageFile></SystemRecoveryPointVolumeInfo>')
# --- end of Exchange mail

# --- SharePoint volume E: Backup Information\spsinfo.xml (023 SPSInfo as XmlSerializer writes it)
# and the content database SQL\WSS_Content.mdf, which the SharePoint reader stand-in reads as a
# zip of the site's documents.
import io
mdf = io.BytesIO()
with zipfile.ZipFile(mdf, 'w') as z:
    z.writestr('Shared Documents/Plans/plan.txt', 'the plan')
    z.writestr('Shared Documents/budget.txt', 'the budget')
def any_type(t, body):
    return '<anyType xsi:type="%s">%s</anyType>' % (t, body)
spsinfo = ('<?xml version="1.0" encoding="utf-8"?>\n<SPSInfo xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"'
           ' xmlns:xsd="http://www.w3.org/2001/XMLSchema"><IsSPS2010>true</IsSPS2010><WebSvcList>'
           + any_type('SPSWebService', '<Name>WebService</Name><WebAppList>'
           + any_type('SPSWebApplication', '<Name>SharePoint - 80</Name><ContentDBList>'
           + any_type('SPSContentDBInfo', '<Name>WSS_Content</Name><MDFInfo><FileName>E:\\SQL\\WSS_Content.mdf</FileName>'
                      '</MDFInfo><MetaDataFileName>WSS_Content.xml</MetaDataFileName>')
           + '</ContentDBList>') + '</WebAppList>') + '</WebSvcList></SPSInfo>\n')
with zipfile.ZipFile(os.path.join(out_dir, 'E_Drive001.v2i'), 'w') as z:
    z.writestr('image.ini', 'Machine=SERVER1\nTime=2020-05-01T10:00:00\nLabel=E:\\\nSerial=1235\nJob=job1\nFileSystem=NTFS\nPassword=\n')
    z.writestr('Backup Information/spsinfo.xml', spsinfo)
    z.writestr('SQL/WSS_Content.mdf', mdf.getvalue())
VOLUMES.append('<SystemRecoveryPointVolumeInfo><DriveLetter>E:</DriveLetter><ImageFile>E_Drive001.v2i</ImageFile>'
             '</SystemRecoveryPointVolumeInfo>')
# --- end of the SharePoint volume

with open(os.path.join(out_dir, 'SERVER1.sv2i'), 'w') as f:
    f.write('<?xml version="1.0"?>\n<ArrayOfSystemRecoveryPointSDOInfo><SystemRecoveryPointSDOInfo>'
            '<ComputerName>SERVER1</ComputerName><VolumeList><SystemRecoveryPointVolumeInfo>'
            '<DriveLetter>C:</DriveLetter><ImageFile>C_Drive001.v2i</ImageFile>'
            '</SystemRecoveryPointVolumeInfo>' + ''.join(VOLUMES) + '</VolumeList></SystemRecoveryPointSDOInfo></ArrayOfSystemRecoveryPointSDOInfo>\n')
print(os.path.join(out_dir, 'SERVER1.sv2i'))

# --- Files and folders: SERVER2.sv2i, one encrypted volume G_Drive001.v2i (password "secret";
# image.ini holds its SHA-256 as the RPAM stand-in reads it).
import hashlib
with zipfile.ZipFile(os.path.join(out_dir, 'G_Drive001.v2i'), 'w') as z:
    z.writestr('image.ini', 'Machine=SERVER2\nTime=2020-06-01T10:00:00\nLabel=G:\\\nSerial=9012\nJob=job2\nFileSystem=NTFS\nPassword='
               + hashlib.sha256(b'secret').hexdigest() + '\n')
    z.writestr('Private/plan.txt', 'five year plan')
with open(os.path.join(out_dir, 'SERVER2.sv2i'), 'w') as f:
    f.write('<?xml version="1.0"?>\n<ArrayOfSystemRecoveryPointSDOInfo><SystemRecoveryPointSDOInfo>'
            '<ComputerName>SERVER2</ComputerName><VolumeList><SystemRecoveryPointVolumeInfo>'
            '<DriveLetter>G:</DriveLetter><ImageFile>G_Drive001.v2i</ImageFile>'
            '</SystemRecoveryPointVolumeInfo></VolumeList></SystemRecoveryPointSDOInfo></ArrayOfSystemRecoveryPointSDOInfo>\n')
# --- end of Files and folders
