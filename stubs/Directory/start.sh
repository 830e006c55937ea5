#!/bin/sh
# Stand-in for the Windows domain's directory (stubs/Directory): OpenLDAP's slapd on ldap://127.0.0.1:389/ with
# computer.schema and computers.ldif (the domain example.test), from a config and database of its own in a temp
# folder ($1, else a new one); anonymous reads. Mono's System.DirectoryServices takes the first part of an LDAP:// path
# as the server's name ("LDAP://rootDSE" asks the host rootDSE, "LDAP://example.test" the host example.test, port 389),
# so /etc/hosts names both this machine. A search based on no DN starts at the domain (defaultsearchbase), as a
# domain controller's does. Stop it with: kill $(cat <folder>/slapd.pid)
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=${1:-$(mktemp -d /tmp/directory.XXXXXX)}
grep -qw rootDSE /etc/hosts || echo "127.0.0.1 rootDSE example.test" >> /etc/hosts
mkdir -p "$dir/db"
cat > "$dir/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include $here/computer.schema
pidfile $dir/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
defaultsearchbase "dc=example,dc=test"
database mdb
suffix "dc=example,dc=test"
directory $dir/db
CONF
slapadd -f "$dir/slapd.conf" -l "$here/computers.ldif" -q
slapd -f "$dir/slapd.conf" -h ldap://127.0.0.1:389/
echo "$dir"
