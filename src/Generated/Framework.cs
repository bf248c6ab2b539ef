/*
 * Exposes the file system and saved settings uniques. hasSavedSettings is false when no settings
 * file existed at reset.
 */
using Entitas;

public partial class FrameworkContext : Context<FrameworkEntity> {
	public FileSystemServiceComponent fileSystemService => Unique<FileSystemServiceComponent>();
	public SavedSettingsComponent savedSettings => Unique<SavedSettingsComponent>();
	public bool hasSavedSettings => savedSettings != null;
}

public partial class FrameworkEntity : Entity { }
