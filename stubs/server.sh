# Builds and starts the SQL Server stand-in (stubs/TdsServer) on 127.0.0.1:1433, SQL login "sa" with
# password "Stand-in1", and stops it when the script that sources this one ends. NTLM_USER_FILE names
# the account that Debian's gss-ntlmssp signs in with for Windows authentication.
dotnet build stubs/TdsServer -v q -nologo
dotnet stubs/TdsServer/bin/Debug/net10.0/TdsServer.dll stubs/data sa Stand-in1 &
trap "kill $!" EXIT
until (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; do sleep 0.2; done
export NTLM_USER_FILE=$PWD/stubs/ntlm_user MONO_IOMAP=all
