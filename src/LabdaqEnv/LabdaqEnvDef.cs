namespace LabdaqEnv
{
    // インタフェースコンポーネントのモデル番号
    public enum Departmental { Model001 = 1, Model002 = 2, Model003 = 3, Model004 = 4, Model005 = 5, Model006 = 6, Model007 = 7 }

    // 評価版のサンプリング期間 (EvaluationMode の値; 1 は評価版フラグのオン = 1時間)
    public enum EvaluationModeNumber { Day = 2 }
}
