#!/bin/bash
# Stand-in for an installed NinjaTrader 7: sets up its install folder DIR (Config.xml, bin/Custom,
# strategy and indicator templates) and the current user's registry values that point at them,
# in the files where Mono keeps its registry. Run again, it sets the same install up afresh.
set -e
dir=$(realpath -m "${1:?usage: stubs/ninjatrader7.sh DIR}")
rm -rf "$dir/bin/Custom" "$dir/templates"
mkdir -p "$dir/bin/Custom" "$dir/templates/Strategy" "$dir/templates/Indicator"
cat > "$dir/Config.xml" <<XML
<?xml version="1.0" encoding="utf-8"?>
<NinjaTrader>
  <Options>
    <References>
      <ArrayOfString>
        <string>System.dll</string>
        <string>System.Xml.dll</string>
        <string>$dir/SolraFen/SolraFen.Common.dll</string>
      </ArrayOfString>
    </References>
  </Options>
</NinjaTrader>
XML
touch "$dir/templates/Strategy/"{SiRaven,MyStrategy}.xml "$dir/templates/Indicator/"{SiBloodHound,SiSwings,SiDebug,MyIndicator}.xml

# Writes one string value under a key of Software\NinjaTrader\NinjaTrader 7
reg() {
    local key="$HOME/.mono/registry/CurrentUser/software/ninjatrader/ninjatrader 7/$1"
    mkdir -p "$key"
    printf '<values>\n<value name="%s"\ntype="string">%s</value>\n</values>\n' "$2" "$3" > "$key/values.xml"
}
reg '{b07e5801-c679-6bdf-3e7a-30d79ef461d7}' _9FD5023DD8664787AF1497799D612FA6 "$dir"
reg '{a579a0d1-b30e-0dd9-3269-2c1c2282aeda}' _D99DD24B0760493C81035A2B061DCF85 "$dir/bin/Custom"
reg '{8ed3b59a-9142-f023-2466-ec11f4d3345a}' _130B309C60F644A5914E06D2C5D8DD28 "$dir/templates/Strategy"
reg '{ba38e99d-137e-4b5a-8713-88fc276fea6a}' _1F9AC189455D4476B9A14A06D5D4C033 "$dir/templates/Indicator"
echo "NinjaTrader 7 stand-in installed in $dir"
