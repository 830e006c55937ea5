@echo off
rem Makes the Web API's self-signed certificate for this machine and exports it with its key, empty
rem password, to the pfx that InstallWebAPI (options 4 and 5) binds.
set "RESTAPI=%ProgramData%\Gardetec\GARDETEC SYSTEM RECOVERY\RestAPI"
if not exist "%RESTAPI%" mkdir "%RESTAPI%"
powershell -NoProfile -ExecutionPolicy Bypass -Command "$c = New-SelfSignedCertificate -DnsName localhost, $env:COMPUTERNAME -CertStoreLocation Cert:\LocalMachine\My; [IO.File]::WriteAllBytes('%RESTAPI%\SelfSignedCert.pfx', $c.Export('Pfx'))"
