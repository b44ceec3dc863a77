/*
 * Drives a capture window that renders a selected part of a mesh through an OpenGL view model and
 * saves the rendering as an image. The constructor takes the whole mesh and the selection info,
 * and InitView rebuilds the selected elements and points the camera along the selection's face
 * normal and up vector. Images are saved either by SaveImage, which resets the view first and
 * writes to OutputFilePath, or by a save dialog. The three beam commands pass a fixed face label
 * to UpdateSelectModelCallBack, and EnableUpdateSectionButton sets whether each of them can run.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using MeshMapTool.model;
using MeshMapTool.util;
using Microsoft.Win32;
using OpenTK;

namespace MeshMapTool.viewmodel
{
    class CaptureWindowViewModel : ViewModelBase
    {
        protected MeshVbo meshVbo;
        /// <summary>
        /// Holds the VBO elements built from the selection; InitView clears and refills it, and
        /// Dispose releases it.
        /// </summary>
        protected MeshVboElement meshVboSelectElement = new MeshVboElement();

        public event Action<string> UpdateSelectModelCallBack;

        private bool btBeamL_IsEnabled;
        private bool btBeamB_IsEnabled;
        private bool btBeamR_IsEnabled;
        private bool autoSave;

        public OpenGlControlViewModel OpenGlControlViewModel { get; set; }
        public string OutputFilePath { get; set; }
        private SelectModelInfo SelectModelInfo { get; set; }

        public Vector3D FaceNormal { get; set; }
        public Vector3D FaceUp { get; set; }
        public ICommand beamLCommand { get; set; }
        public ICommand beamBCommand { get; set; }
        public ICommand beamRCommand { get; set; }
        public ICommand initViewCommand { get; set; }
        public ICommand saveImageCommand { get; set; }

        public CaptureWindowViewModel(Window _owner, OpenTK.GLControl glControl, SelectModelInfo selectModelInfo, MeshVbo _meshVbo, bool maximize, bool autoSaveFlag)
        {
            // The whole mesh is passed in and kept by reference; Dispose never disposes it.
            meshVbo = _meshVbo;
            SelectModelInfo = selectModelInfo;

            this.OpenGlControlViewModel = new OpenGlControlViewModel(glControl);

            // コマンド登録
            beamLCommand = new DelegateCommand(() => { Button_Click_BeamL(); }, () => btBeamL_IsEnabled);
            beamBCommand = new DelegateCommand(() => { Button_Click_BeamB(); }, () => btBeamB_IsEnabled);
            beamRCommand = new DelegateCommand(() => { Button_Click_BeamR(); }, () => btBeamR_IsEnabled);
            initViewCommand = new DelegateCommand(() => { InitView(); }, () => true);
            saveImageCommand = new DelegateCommand(() => { mnu_SaveImage(); }, () => true);

            autoSave = autoSaveFlag;
        }

        // データ後始末
        public override void Dispose()
        {
            meshVboSelectElement.Dispose();
            OpenGlControlViewModel.Dispose();
        }

        // 表示初期化
        public void Loaded(object sender, EventArgs args)
        {
            // Hides the axis before the first view is built.
            OpenGlControlViewModel.VisibleAxis = false;
            InitView();
        }

        // 表示初期化
        public void InitView()
        {
            // Resets the stored orientation to the selection's own face normal and up vector,
            // undoing any later change to FaceNormal or FaceUp.
            FaceNormal = SelectModelInfo.FaceNormal;
            FaceUp = SelectModelInfo.FaceUp;

            InitView(FaceNormal, FaceUp);
        }

        // 表示初期化
        protected void InitView(Vector3D faceNormal, Vector3D faceUp)
        {
            // 3Dの向きを計算し,画像を生成する(左右,上)
            var rect = SelectModelInfo.SelectBounds3D;
            // Center of the selection box, e.g. X=0, SizeX=10, Y=2, SizeY=4, Z=0, SizeZ=6 gives
            // (5, 4, 3); maxSize is then 10.
            Point3D ctr = new Point3D(rect.X + (rect.SizeX / 2), rect.Y + (rect.SizeY / 2), rect.Z + (rect.SizeZ / 2));

            double maxSize = Math.Max(rect.SizeX, Math.Max(rect.SizeY, rect.SizeZ));

            // Clearing first stops elements from an earlier call from staying in the collection.
            meshVboSelectElement.Clear();
            foreach (var item in SelectModelInfo.MapSelectStructureModels)
            {
                VboElement vboElement = new VboElement();
                vboElement.CreateVboElement(item.Value);
                meshVboSelectElement.Add(item.Key, vboElement);
            }

            // The model is handed over before the view is set up, and the capture camera is set up
            // last with the center, orientation and size above.
            OpenGlControlViewModel.SetModel(SelectModelInfo.SelectBounds3D, meshVbo, meshVboSelectElement);

            OpenGlControlViewModel.InitView(SelectModelInfo.SelectBounds3D, false);

            OpenGlControlViewModel.InitCaptureView(ctr, faceUp, faceNormal, maxSize, true);
        }
        // 自動保存
        public System.Drawing.Size SaveImage()
        {
            // Rebuilds the default view so the saved image always uses the selection's face
            // orientation.
            InitView();
            return OpenGlControlViewModel.saveImage(OutputFilePath, true);
        }

        // 断面ボタンの更新
        public void EnableUpdateSectionButton(bool[] beamSection)
        {
            // A null array disables all three buttons; otherwise entries 0, 1 and 2 map to left,
            // bottom and right, so the array needs at least three entries.
            btBeamL_IsEnabled = (beamSection != null && beamSection[0]);
            btBeamB_IsEnabled = (beamSection != null && beamSection[1]);
            btBeamR_IsEnabled = (beamSection != null && beamSection[2]);
        }

        private void Button_Click_BeamL()
        {
            // Passes the label for the left side face; the two handlers below pass the bottom and
            // right labels the same way.
            UpdateSelectModelCallBack?.Invoke("左側側面");
        }
        private void Button_Click_BeamB()
        {
            UpdateSelectModelCallBack?.Invoke("下面部");
        }
        private void Button_Click_BeamR()
        {
            UpdateSelectModelCallBack?.Invoke("右側側面");
        }

        public void ChangeVisibleAxis(bool visible)
        {
            OpenGlControlViewModel.VisibleAxis = visible;
        }
        public void SetVisibleBackSide(bool ShowBackSide)
        {
            // Showing back sides means turning culling off.
            OpenGlControlViewModel.SetEnableCulling(!ShowBackSide);
        }
        public void SetVisibleSelectFrame(bool showSelectFrame)
        {
            OpenGlControlViewModel.VisibleSelectFrame = showSelectFrame;
        }


        // 画像保存
        private void mnu_SaveImage()
        {
            // 出力ファイル作成
            SaveFileDialog dlg = new SaveFileDialog();
            // Starts from the name part of the last output path, or from a random name if none is
            // set yet.
            dlg.FileName = string.IsNullOrEmpty(OutputFilePath) ? System.IO.Path.GetRandomFileName() : System.IO.Path.GetFileName(OutputFilePath);
            dlg.DefaultExt = MyUtil.OUTPUT_IMAGE_EXT;
            dlg.Filter = "PNGファイル|*" + MyUtil.OUTPUT_IMAGE_EXT;
            if (dlg.ShowDialog() != true)
            {
                return;
            }

            // 画像ファイル名
            if (System.IO.Path.GetExtension(dlg.FileName).CompareTo(MyUtil.OUTPUT_IMAGE_EXT) != 0)
            {
                OutputFilePath = dlg.FileName + MyUtil.OUTPUT_IMAGE_EXT;
            }
            else
            {
                OutputFilePath = dlg.FileName;
            }

            // 保存
            OpenGlControlViewModel.saveImage(OutputFilePath, false);
        }

    }

}
