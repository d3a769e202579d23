# Installs the MCP server of this folder as a Windows service with nssm (copied into .\nssm by the
# package step). The service is named after this folder, starts automatically and runs
# SDDynamicMcpTools.exe here, which loads the project file beside it.

# A service can only be installed as administrator: restart elevated if needed.
$principal = New-Object Security.Principal.WindowsPrincipal([Security.Principal.WindowsIdentity]::GetCurrent())
if (-not $principal.IsInRole([Security.Principal.WindowsBuiltInRole]::Administrator)) {
    Start-Process powershell.exe -Verb RunAs -ArgumentList "-ExecutionPolicy Bypass -File `"$PSCommandPath`""
    exit
}

$ErrorActionPreference = 'Stop'
$folder = $PSScriptRoot
$exe = Join-Path $folder 'SDDynamicMcpTools.exe'
$serviceName = (Split-Path $folder -Leaf) -replace '\s', '_'

# nssm ships one build per platform (win64, win32); a plain nssm\nssm.exe works too.
$arch = if ([Environment]::Is64BitOperatingSystem) { 'win64' } else { 'win32' }
$nssm = Join-Path $folder "nssm\$arch\nssm.exe"
if (-not (Test-Path $nssm)) { $nssm = Join-Path $folder 'nssm\nssm.exe' }

# An earlier installation of the same service is replaced.
if (Get-Service -Name $serviceName -ErrorAction SilentlyContinue) {
    & $nssm stop $serviceName
    & $nssm remove $serviceName confirm
}

& $nssm install $serviceName $exe
& $nssm set $serviceName AppDirectory $folder
& $nssm set $serviceName Start SERVICE_AUTO_START
& $nssm start $serviceName

Write-Host "Service '$serviceName' installed."
Read-Host 'Press Enter to close'
