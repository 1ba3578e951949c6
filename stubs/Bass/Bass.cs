namespace Un4seen.Bass { }
