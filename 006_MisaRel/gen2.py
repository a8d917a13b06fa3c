import re,json,glob,collections
d=json.load(open('/tmp/ctrls.json')); T=d['types']; P=d['parent']
declared={}
for f in [x for x in glob.glob('ObmeRexForm*.cs') if x!='ObmeRexForm.1.Designer.cs']:
    for m in re.finditer(r'^\s*(?:private|public|protected|internal)\s+([\w.<>]+)\s+(\w+)\s*;',open(f,encoding='utf-8-sig').read(),re.M):
        declared[m.group(2)]=m.group(1)
ctrlTypes=set(['Label','TextBox','MaskedTextBox','RichTextBox','CheckBox','PictureBox','ComboBox','Button'])
allc=dict(T)
for n,t in declared.items():
    if t in ctrlTypes or t.startswith('Infragistics') : allc[n]=t
newfields={n:t for n,t in T.items() if n not in declared}
alias={'pbTopPanelSdt270Status':'pbTopPanelGarralia270Status','SDT2xxStatusConnectionLbl':'GARRALIA2xxStatusConnectionLbl','lblSDT270PcbNrTopPanel':'lblGARRALIA270PcbNrTopPanel','SDT270PcbNrLblTopPanel':'GARRALIA270PcbNrLblTopPanel','lblSDT270NrTopPanel':'lblGARRALIA270NrTopPanel','SDT270EqNrLblTopPanel':'GARRALIA270EqNrLblTopPanel','picConnSdtPc':'picConnGarraliaPc','picConnSinuSdt':'picConnSinuGarralia','pbSdt2xxConnectionInfo':'pbGarralia2xxConnectionInfo'}
for a in alias: allc.pop(a,None)
# groups
groups=collections.OrderedDict([
 ('gbSinutestInfo',lambda n: n.startswith('sinuTest') and n.endswith('Lbl') or n in('tbSinuTestEqNr','picBoxSinuTestCalibratedStatusValue')),
 ('gbInitDevice',lambda n: n in('lblEqNr','tbEqNr','btnEquipmentNoMinus','btnEquipmentNoPlus','tbDeviceType','cbDemo','tbDeviceComment','tbSDTOrderNo','tbGARRALIAOrderNo','tbAssignedCompanyID','tbPOno','tbCalibMonths','lblMonths','tbDeviceCalibrated','btnInitSaveDevice','btnInitSaveAndCalib','lineSaveDevice')),
 ('gbInitPCB',lambda n: n in('comboBoxPcbType','tbPcbNr','btnPcbNoMinus','btnPcbNoPlus','tbBatchNo','tbBatchMonth','tbBatchYear','tbSerialId','tbPcbIssue','tbPcbComment','SavePCBBtn','lblSavePcbInformation')),
 ('gbInitInfo',lambda n: n in('tbFirmware','tbFPGA','tbKernel','tbUboot','btnRefreshDeviceInfo') or n.startswith('lblDevInfo')),
 ('gbInitExtranetInfo',lambda n: n.startswith('tbExtra') or n in('cbExtraDemo',) or n.startswith('lblFromExtranet') or n.startswith('labelInfoValues')),
 ('gbInitCompanyInfo',lambda n: n.startswith('txtLbl') or n in('lblCompanyRegion','lblContactEmail','btnRefreshAssignmentInfo') or n.startswith('lnk') or n.startswith('icoLnk')),
 ('gbInitStatusInfo',lambda n: (n.startswith('label') and 'Stau' in n) or (n.startswith('picBox') and 'Value' in n and 'SinuTest' not in n)),
 ('gbOrderInfo',lambda n: n in('txtDeviceKeyPO','txtOrderComment','comboBoxPrinter','comboBoxPrinterConnection','chkDocOpen','chkDocPrintCalib','chkDocPrintFuncTest','txtReportDir','btnReportPathBrowse','lblReport') or n.startswith('lblActions')),
])
connPage=['pbSinuTestConnectionInfo','tbSinuTestConnectionInfo','pbGarralia2xxConnectionInfo','tbGarralia2xxConnectionInfo','pbLemoConnectionInfo','tbLemoConnectionInfo','picConnSinuPc','picConnGarraliaPc','picConnSinuGarralia','picConnWwwPc','picConnTest','picConnErrorRedCable','picConnErrorBlackCable','picConnErrorCablesSwitched','picConnSdtPc','picConnSinuSdt','pbSdt2xxConnectionInfo','sinuTestBlackChannelLbl','sinuTestRedChannelLbl']
buttons=['btnInit','btnInitCalibrate','btnCalibration','btnVerifFuncTest','btnFunctionalTest','btnShowAdvancedFormCalib','btnIdForm']
placed=set(P)
members=collections.defaultdict(list)
for n in sorted(allc):
    if n in placed: continue
    for g,f in groups.items():
        if f(n) and n!=g: members[g].append(n); placed.add(n); break
levels=['','0','10','20','30','40','50','60','70','80','90','100']
tables={}
for ch in ('2','3'):
    lst=[]
    for lv in levels:
        for pre in ('lblChannel','lblAmpliCh','lblGainCh','lblExpectValue','lblStandardbandMsCh','lblAudioBandMsCh','lblCompStandardBandCh','lblCompAudioBandCh'):
            n = pre+lv if pre=='lblExpectValue' else (pre+ch+lv)
            if pre=='lblChannel' and lv!='': continue
            if pre=='lblExpectValue' and (lv=='' or ch=='3'): continue
            if n in allc and n not in placed: lst.append(n); placed.add(n)
    tables['tableLayoutPnlCalibrationCh'+ch]=lst
L=[]
w=L.append
w('using System.Windows.Forms;')
w('using Infragistics.Win;')
w('')
w('namespace MisaRel.Forms')
w('{')
w('    /// <summary>')
w('    /// The parts of the designer code that were missing: the control fields, InitializeComponent')
w('    /// (it runs the parts in order), part 1 (creates the controls), part 2 (places the controls')
w('    /// parts 3, 5 and 6 set up but do not place: the connection view, the device/PCB/Extranet')
w('    /// group boxes, the calibration tables and the action buttons) and part 4 (the form itself).')
w('    /// </summary>')
w('    public partial class ObmeRexForm')
w('    {')
w('        private System.ComponentModel.IContainer components = null;')
for n,t in sorted(newfields.items()): w('        private %s %s;'%(t,n))
w('')
w('        private void InitializeComponent()')
w('        {')
for i in range(1,7): w('            InitializeComponentPart%d();'%i)
w('        }')
w('')
w('        private void InitializeComponentPart1()')
w('        {')
w('            this.components = new System.ComponentModel.Container();')
for n in sorted(allc): w('            this.%s = new %s();'%(n,allc[n]))
w('            // the earlier parts\' (SDT270) names of the same controls')
for a,b in alias.items(): w('            this.%s = this.%s;'%(a,b))
containers=[n for n in sorted(allc) if allc[n].split('.')[-1] in('UltraGroupBox','UltraPanel','SplitContainer','FlowLayoutPanel','TableLayoutPanel','Panel','UltraTabPageControl','UltraTabControl')]
for n in containers: w('            this.%s.SuspendLayout();'%n)
w('            this.SuspendLayout();')
w('        }')
w('')
w('        private void InitializeComponentPart2()')
w('        {')
w('            // form layout: the top panel over the split of the tab pages (top) and the log (bottom)')
w('            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;')
w('            this.Controls.Add(this.splitContainer1);')
w('            this.Controls.Add(this.ultraPanelTop);')
w('            this.txtLogBox.Dock = System.Windows.Forms.DockStyle.Fill;')
def flow(var,parent,items,page=True):
    w('            System.Windows.Forms.FlowLayoutPanel %s = new System.Windows.Forms.FlowLayoutPanel();'%var)
    w('            %s.Dock = System.Windows.Forms.DockStyle.Fill;'%var)
    w('            %s.AutoScroll = true;'%var)
    for it in items: w('            %s.Controls.Add(this.%s);'%(var,it))
    w('            this.%s.Controls.Add(%s);'%(parent,var))
conn=[n for n in connPage if n in allc and n not in placed]
placed|=set(conn)
for n in conn:
    if allc[n].endswith('PictureBox'): w('            this.%s.Size = new System.Drawing.Size(24, 24);'%n)
    else: w('            this.%s.Width = 320;'%n)
flow('flowConnection','ultraTabPageControlConnection',conn)
for g,ms in members.items():
    w('            this.%s.Text = "%s";'%(g,g[2:]))
    w('            this.%s.Size = new System.Drawing.Size(420, 260);'%g)
    flow('flow'+g,g,ms)
for t,ms in tables.items():
    w('            this.%s.ColumnCount = 8;'%t)
    w('            this.%s.AutoSize = true;'%t)
    for m in ms: w('            this.%s.Controls.Add(this.%s);'%(t,m))
btns=[b for b in buttons if b in allc and b not in placed]; placed|=set(btns)
rest=[n for n in sorted(allc) if n not in placed and n not in members and n not in tables and n not in ('gbCalibration','splitContainer1','ultraPanelTop','lineCalibrationTable','panel2')]
eq=[g for g in members]+btns+rest
flow('flowEquipment','ultraTabPageControlEquipmentInfo',eq)
w('            this.gbCalibration.Text = "Calibration";')
w('            this.gbCalibration.Size = new System.Drawing.Size(1300, 420);')
flow('flowCalibrationTables','gbCalibration',['tableLayoutPnlCalibrationCh2','tableLayoutPnlCalibrationCh3','lineCalibrationTable','panel2'])
w('            this.tableLayoutPanelCalibration.Controls.Add(this.gbCalibration);')
w('        }')
w('')
w('        private void InitializeComponentPart4()')
w('        {')
w('            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);')
w('            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;')
w('            this.ClientSize = new System.Drawing.Size(1362, 830);')
w('            this.Name = "ObmeRexForm";')
w('            this.Text = "ObmeRex";')
w('        }')
w('    }')
w('}')
open('ObmeRexForm.1.Designer.cs','w').write('\n'.join(L)+'\n')
print('fields',len(newfields),'rest',rest)
