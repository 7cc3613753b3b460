# Sample machine (read by Machine.ReadMachine): KEY=value, paths relative to this folder
POSTPROCESSOR=Mill.txt
CUTTERS=../Cutters/Cutters_mm
CUSTOMDLL=HeadAC
