#!/usr/bin/env python3
# Writes sensorConfig.xlsx, the sensor table embedded in the program: one sheet, a header row
# (Name, Prefix, CalibDate, HardId, Resistor, Channel) and one row per sensor the form names
# (its *_TAG constants). Custom document property sensorConfigVersion = 1. Run: python3 make_sensorConfig.py
import datetime, zipfile

ROWS = [
    ("ParaDish2", 3310, "2024-03-12", "21", 470, 1), ("FlexID2", 3320, "2024-02-05", "22", 560, 1),
    ("FlexID3", 3321, "2024-02-06", "23", 680, 1), ("RS2NL100", 3330, "2023-11-20", "31", 1000, 2),
    ("RS2NL300", 3331, "2023-11-21", "32", 1200, 2), ("RS2NL500", 3332, "2023-11-22", "33", 1500, 2),
    ("RS2NLC", 3333, "2023-11-23", "34", 1800, 2), ("RS2T", 3340, "2024-01-15", "41", 2200, 1),
    ("RS2T IP65", 3341, "2024-01-16", "42", 2700, 1), ("LubeSensor", 3342, "2024-01-17", "43", 3300, 1),
    ("LubeSensor IP65", 3343, "2024-01-18", "44", 3900, 1), ("TTB2", 3350, "2023-09-04", "51", 4700, 2),
    ("TTR2", 3351, "2023-09-05", "52", 5600, 2), ("TTB2.011", 3352, "2023-09-06", "53", 6800, 2),
    ("TTR2.012", 3353, "2023-09-07", "54", 8200, 2), ("TestProbe", 3360, "2024-04-02", "61", 100, 1),
    ("AirSense", 3370, "2024-04-03", "62", 150, 1), ("UltraSense", 3380, "2024-04-04", "63", 220, 2),
    ("AC1", 3390, "2024-05-10", "71", 330, 1), ("ExtUsAmp", 3395, "2024-05-11", "72", 390, 2),
    ("RS2A", 3398, "2024-05-12", "73", 820, 1),
]
HEADER = ("Name", "Prefix", "CalibDate", "HardId", "Resistor", "Channel")

strings = []
def s(text):
    if text not in strings: strings.append(text)
    return strings.index(text)

def cell(ref, value, kind):
    if kind == "s": return '<c r="%s" t="s"><v>%d</v></c>' % (ref, s(value))
    if kind == "d":
        serial = (datetime.date.fromisoformat(value) - datetime.date(1899, 12, 30)).days
        return '<c r="%s" s="1"><v>%d</v></c>' % (ref, serial)
    return '<c r="%s"><v>%d</v></c>' % (ref, value)

rows = ['<row r="1">' + "".join(cell("ABCDEF"[i] + "1", h, "s") for i, h in enumerate(HEADER)) + "</row>"]
for n, r in enumerate(ROWS, start=2):
    kinds = ("s", "n", "d", "s", "n", "n")
    rows.append('<row r="%d">' % n + "".join(cell("ABCDEF"[i] + str(n), v, kinds[i]) for i, v in enumerate(r)) + "</row>")

NS = 'xmlns="http://schemas.openxmlformats.org/spreadsheetml/2006/main"'
REL = "http://schemas.openxmlformats.org/officeDocument/2006/relationships"
files = {
    "[Content_Types].xml": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><Types xmlns="http://schemas.openxmlformats.org/package/2006/content-types">'
        '<Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/><Default Extension="xml" ContentType="application/xml"/>'
        '<Override PartName="/xl/workbook.xml" ContentType="application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml"/>'
        '<Override PartName="/xl/worksheets/sheet1.xml" ContentType="application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml"/>'
        '<Override PartName="/xl/styles.xml" ContentType="application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml"/>'
        '<Override PartName="/xl/sharedStrings.xml" ContentType="application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml"/>'
        '<Override PartName="/docProps/custom.xml" ContentType="application/vnd.openxmlformats-officedocument.custom-properties+xml"/></Types>',
    "_rels/.rels": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">'
        '<Relationship Id="rId1" Type="%s/officeDocument" Target="xl/workbook.xml"/>'
        '<Relationship Id="rId2" Type="%s/custom-properties" Target="docProps/custom.xml"/></Relationships>' % (REL, REL),
    "docProps/custom.xml": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><Properties xmlns="http://schemas.openxmlformats.org/officeDocument/2006/custom-properties" '
        'xmlns:vt="http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes"><property fmtid="{D5CDD505-2E9C-101B-9397-08002B2CF9AE}" pid="2" name="sensorConfigVersion"><vt:i4>1</vt:i4></property></Properties>',
    "xl/workbook.xml": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><workbook %s xmlns:r="%s"><sheets><sheet name="Sensors" sheetId="1" r:id="rId1"/></sheets></workbook>' % (NS, REL),
    "xl/_rels/workbook.xml.rels": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">'
        '<Relationship Id="rId1" Type="%s/worksheet" Target="worksheets/sheet1.xml"/><Relationship Id="rId2" Type="%s/styles" Target="styles.xml"/>'
        '<Relationship Id="rId3" Type="%s/sharedStrings" Target="sharedStrings.xml"/></Relationships>' % (REL, REL, REL),
    "xl/styles.xml": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><styleSheet %s><fonts count="1"><font><sz val="11"/><name val="Calibri"/></font></fonts>'
        '<fills count="1"><fill><patternFill patternType="none"/></fill></fills><borders count="1"><border/></borders><cellStyleXfs count="1"><xf/></cellStyleXfs>'
        '<cellXfs count="2"><xf numFmtId="0"/><xf numFmtId="14" applyNumberFormat="1"/></cellXfs></styleSheet>' % NS,
    "xl/worksheets/sheet1.xml": '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><worksheet %s><sheetData>%s</sheetData></worksheet>' % (NS, "".join(rows)),
}
files["xl/sharedStrings.xml"] = '<?xml version="1.0" encoding="UTF-8" standalone="yes"?><sst %s count="%d" uniqueCount="%d">%s</sst>' % (
    NS, len(strings), len(strings), "".join("<si><t>%s</t></si>" % t for t in strings))

with zipfile.ZipFile("sensorConfig.xlsx", "w", zipfile.ZIP_DEFLATED) as z:
    for name in ["[Content_Types].xml", "_rels/.rels", "docProps/custom.xml", "xl/workbook.xml", "xl/_rels/workbook.xml.rels",
                 "xl/styles.xml", "xl/sharedStrings.xml", "xl/worksheets/sheet1.xml"]:
        info = zipfile.ZipInfo(name, date_time=(2024, 1, 1, 0, 0, 0))
        info.compress_type = zipfile.ZIP_DEFLATED
        z.writestr(info, files[name])
