#!/bin/sh
# Stands in for the product's other programs that Customize starts through ExternalTools (the library editors,
# the parse definition quick editor, the QKB merge tool and difference viewer, the 4.0 converter): it records what
# it was asked to open, one line per start, in $CUSTMAN_EXTERNALTOOL_LOG (default ~/externaltool.log), and ends.
echo "$*" >> "${CUSTMAN_EXTERNALTOOL_LOG:-$HOME/externaltool.log}"
