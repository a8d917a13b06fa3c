import re,collections,sys
files=['ObmeRexForm.Designer.cs','ObmeRexForm.2.Designer.cs','ObmeRexForm.2.cs']
props=collections.defaultdict(set); added={}; parentOf={}
for f in files:
    s=open(f,encoding='utf-8-sig').read()
    if f=='ObmeRexForm.2.cs':
        a=s.find('void InitializeComponentPart3'); b=s.find('\n    }',a); s=s[a:b]
    for m in re.finditer(r'this\.(\w+)\.(\w+)',s): props[m.group(1)].add(m.group(2))
    for m in re.finditer(r'this\.(\w+)(?:\.ClientArea|\.Panel1|\.Panel2)?\.Controls\.Add\(this\.(\w+)(?:,\s*\d+,\s*\d+)?\)',s):
        parentOf[m.group(2)]=m.group(1)
    for m in re.finditer(r'this\.(\w+)\.(Panel1|Panel2)\.Controls\.Add\(this\.(\w+)',s):
        parentOf[m.group(3)]=m.group(1)+'.'+m.group(2)
names=set(l.strip() for l in open('/tmp/names.txt'))
ctrlre=re.compile(r'^(gb|tb|txt|lbl|label|btn|chk|cb[A-Z]|comboBox|combo_|picBox|picConn|pic|pb|tableLayout|ultraTab|ultraPanel|lnk|icoLnk|line|panel|flowLayoutPanel|splitContainer|tabControl|GARRALIA270EqNr|GARRALIA270PcbNr|GARRALIA2xxStatus|SinuTestEqNr|SinutestCalib|SavePCBBtn|num|sinuTest\w+Lbl)')
ctrls=set(n for n in props if not n.endswith('_Click') and not n.endswith('_SelectionChangeCommitted') and not n.endswith('_Shown') and n!='Controls')
ctrls|=set(n for n in names if ctrlre.match(n))
def typ(n):
    p=props.get(n,set())
    if n=='txtLogBox': return 'System.Windows.Forms.RichTextBox'
    if n in('ultraTabControlCenter','tabControlLog'): return 'Infragistics.Win.UltraWinTabControl.UltraTabControl'
    if n.startswith('ultraTabSharedControlsPage'): return 'Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage'
    if n.startswith('ultraTabPage'): return 'Infragistics.Win.UltraWinTabControl.UltraTabPageControl'
    if n.startswith('ultraPanel'): return 'Infragistics.Win.Misc.UltraPanel'
    if n.startswith('gb'): return 'Infragistics.Win.Misc.UltraGroupBox'
    if n.startswith('splitContainer'): return 'System.Windows.Forms.SplitContainer'
    if n.startswith('flowLayoutPanel'): return 'System.Windows.Forms.FlowLayoutPanel'
    if n.startswith('tableLayout'): return 'System.Windows.Forms.TableLayoutPanel'
    if n.startswith('panel'): return 'System.Windows.Forms.Panel'
    if 'ReadOnly' in p: return 'System.Windows.Forms.TextBox'
    if n.startswith('btn') or n.endswith('Btn'): return 'System.Windows.Forms.Button'
    if n.startswith('chk') or re.match(r'cb[A-Z]',n): return 'System.Windows.Forms.CheckBox'
    if n.startswith('combo'): return 'System.Windows.Forms.ComboBox'
    if n.startswith('pic') or n.startswith('pb') or n.startswith('icoLnk'): return 'System.Windows.Forms.PictureBox'
    if n.startswith('lnk'): return 'System.Windows.Forms.LinkLabel'
    if n.startswith('num'): return 'System.Windows.Forms.NumericUpDown'
    if n.startswith('tb') or n.startswith('txt'): return 'System.Windows.Forms.TextBox'
    return 'System.Windows.Forms.Label'
out={n:typ(n) for n in sorted(ctrls)}
import json
json.dump({'types':out,'parent':parentOf},open('/tmp/ctrls.json','w'),indent=0)
unplaced=[n for n in sorted(ctrls) if n not in parentOf]
print(len(ctrls),'unplaced',len(unplaced))
print(' '.join(unplaced))
